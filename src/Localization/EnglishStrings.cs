/*
 * Maps localization ids to English display text through a single string switch in GetString,
 * overriding DefaultStrings so callers can use it through the base type. Matching is exact and
 * case-sensitive. An id with no case, including null, falls to the default branch and yields an
 * empty string, the same result the base class gives. The texts cover menu labels, language names,
 * options, credits, statistics, confirmation prompts, the rulebook's topic and subtopic pages, and
 * the numbered guided-tutorial steps. Many texts embed <b> tags and \n line breaks, so they
 * display as written only where rich text and newlines are rendered.
 */
using System.Collections.Generic;

namespace Localization
{
    /// <summary>
    /// Only GetString is overridden, so the set of case labels decides which ids have English text.
    /// </summary>
    public class EnglishStrings : DefaultStrings
    {
        private static Dictionary<string, int> en;

        /// <summary>
        /// Two case labels with the same constant would not compile, so every id here is unique.
        /// Adding a key means adding a case.
        /// </summary>
        public override string GetString(string id)
        {
            switch (id)
            {
                // Menu and navigation labels are already upper case in the text; this method
                // applies no casing of its own.
                case "PlayId": return "PLAY";
                case "NewGameId": return "NEW GAME";
                case "ResumeGameId": return "CONTINUE";
                case "TutorialId": return "TUTORIAL";
                case "MoreId": return "MORE";
                case "StatisticsId": return "STATISTICS";
                case "MoreGamesId": return "MORE GAMES";
                case "CreditsId": return "CREDITS";
                case "RulebooksId": return "RULEBOOKS";
                case "OptionsId": return "OPTIONS";
                case "QuitGameId": return "QUIT GAME";
                case "BackId": return "BACK";
                case "NextId": return "NEXT";
                case "PreviousId": return "PREVIOUS";
                case "RestartId": return "RESTART";
                case "QuitToMainId": return "MAIN MENU";
                // Each language name is written in its own language, so the same name reads the
                // same whichever table is active.
                case "LanguageId": return "Language";
                case "EnglishId": return "English";
                case "FrenchId": return "Français";
                case "SpanishId": return "Español";
                case "ItalianId": return "Italiano";
                case "GermanId": return "Deutsch";
                case "LossDetectionId": return "Unwinnable game detector";
                case "MusicId": return "Music";
                case "SoundId": return "Sound";
                // Only role titles are stored here, with no person names.
                case "AuthorId": return "Author";
                case "ProgrammingAndDesignId": return "Programming and Design";
                case "GraphicDesignId": return "Graphic Design";
                case "DigitalExecutiveProducerId": return "Digital Executive Producer";
                // The [version] token is returned as is; nothing in this method substitutes it, so
                // the caller has to replace it before showing the text.
                case "VersionId": return "Version:[version]";
                // Statistics labels. GamesId and CardsId are lower case, unlike the headings above
                // them.
                case "TotalPlayedId": return "Total played";
                case "TotalWonId": return "Total won";
                case "WinningRatioId": return "Winning ratio";
                case "BestRemainingId": return "Best remaining";
                case "AverageRemainingId": return "Average remaining";
                case "GamesId": return "games";
                case "CardsId": return "cards";
                case "ResetId": return "Reset";
                // The three confirmation prompts that follow each end with a question mark; the
                // answer choices are not part of this table.
                case "ResetStatisticsConfirmationId": return "Are you sure you want to reset your statistics?";
                case "TakingLossWarningId": return "Existing game found. If you start a new game, a loss will be recorded in your statistics. Proceed?";
                case "RestartTutorialWarningId": return "Are you sure you want to restart the tutorial from the beginning?";
                case "YouWonId": return "You won!";
                // The ellipsis is the single character … rather than three dots, so it counts as
                // one character in the text's length.
                case "YouLostId": return "You lost…";
                case "BaseGameId": return "Base Game";
                // Rulebook topics run from 1 to 13 in both title and description ids, and they
                // pair by number. Adding a topic 14 needs both a MainTopic14TitleId and a
                // MainTopic14DescriptionId case.
                case "MainTopic1TitleId": return "Overview";
                case "MainTopic2TitleId": return "Components";
                case "MainTopic3TitleId": return "Deck Content";
                case "MainTopic4TitleId": return "The Labyrinth";
                case "MainTopic5TitleId": return "Discovering Doors";
                case "MainTopic6TitleId": return "Game Turn";
                case "MainTopic7TitleId": return "Card Drawing";
                case "MainTopic8TitleId": return "Prophecies";
                case "MainTopic9TitleId": return "Nightmares";
                case "MainTopic10TitleId": return "The Limbo";
                case "MainTopic11TitleId": return "Deck Shuffling";
                case "MainTopic12TitleId": return "The Discard Pile";
                case "MainTopic13TitleId": return "End of Game";

                case "MainTopic1DescriptionId": return "You are a Dreamwalker, lost in a mysterious Labyrinth…\nYour goal: Find the eight Oneiric doors!\n\nOnirim is a solo game. You play against the game.";
                // The counts add up: 58 + 8 + 10 = 76, matching the stated total. The extra spaces
                // before the 8 line up the list.
                case "MainTopic2DescriptionId": return "The basic game contains 76 cards:\n\n- 58 <b>Location</b> cards\n-   8 <b>Door</b> cards\n- 10 <b>Dream</b> cards";
                case "MainTopic3DescriptionId": return "Here are all the cards in the base game:";
                // This states the placement rule that tutorial steps 16 and 17 repeat.
                case "MainTopic4DescriptionId": return "The <b>Labyrinth</b> is yours to build. Everytime you play a card, this card is placed at the end of the <b>Labyrinth</b>.\nThere is one golden rule: the card played may not have any symbol in common with the last card played.\nThere are three symbols: Sun, Moon and Key.";
                // Series counting: cards 1 to 3 of one color give a door, and the 4th starts a new
                // series, so the 6th in a row completes a second series, as tutorial step 46 also
                // says.
                case "MainTopic5DescriptionId": return "If the card just played is the third in a row of the same color, you obtain a <b>Door</b> card of that color! This <b>Door</b> card is taken from the <b>deck</b> and the <b>deck</b> is shuffled.\n\nImportant!\nIf a card is the fourth in a row of the same color, it counts as the first card of a new series of the same color.";
                case "MainTopic6DescriptionId": return "Once you have five cards in <b>hand</b>, you got two options: Either you play a card on the <b>Labyrinth</b> or you discard a card.";
                // This text refers to topic 9 by number, so renumbering the topics means editing
                // this string too.
                case "MainTopic7DescriptionId": return "After you made an action, a card will automatically be drawn from the <b>deck</b> to your <b>hand</b>.\n- <b>Location</b> cards will be placed in your <b>hand</b>.\n- <b>Dream</b> cards will trigger an event that will need resolving immediately (More in topic 9: Nightmares)\n- <b>Door</b> cards will be sent in the <b>Limbo</b> right away unless you have a key of the same color in your hand. If you do, you have the CHOICE to discover the <b>Door</b> immediately by discarding that key.";
                case "MainTopic8DescriptionId": return "If you discard a card with a <b>key</b> symbol on it, you trigger a <b>prophecy</b>.\nDuring a <b>prophecy</b>, you will look at the top five cards of the <b>deck</b>, reorder them, discard one of them and place the 4 remaining cards back on top of the <b>deck</b>.";
                case "MainTopic9DescriptionId": return "When you draw a <b>nightmare</b> card, you have to choose one the following four options:\n- Discard your whole <b>hand</b> and draw five <b>Location</b> cards from the <b>deck</b>. <b>Doors</b> and <b>Dream</b> cards will be sent in the <b>limbo</b>.\n- Reveal the top five cards from the <b>deck</b>: discard all those cards, except <b>Doors</b> and <b>Dream</b> cards, which are placed into the <b>limbo</b>.\n- Discard a <b>key</b> card from your <b>hand</b>.\n- Send one of your discovered <b>Door</b> cards in the <b>limbo</b>.";
                case "MainTopic10DescriptionId": return "The <b>limbo</b> is a temporary space for cards that are going to be reshuffled in the <b>deck</b> at the end of the turn.";
                case "MainTopic11DescriptionId": return "The <b>deck</b> is shuffled when you discover a <b>Door</b> by placing three cards of the same color in a row on the <b>Labyrinth</b> OR when your <b>hand</b> is full of <b>Location</b> cards while there is cards in the <b>limbo</b>.";
                // The lower-right position stated here is also given in tutorial step 84, so a
                // layout change affects both texts.
                case "MainTopic12DescriptionId": return "The <b>discard pile</b> is located on the bottom right corner of the game. You can drag cards on it to discard them, or click on it to consult it's content.";
                case "MainTopic13DescriptionId": return "Victory\nYou win if, at any point, all 8 <b>Door</b> cards have been discovered.\n\nDefeat\nYou lose if you must draw a card to fill your <b>hand</b> and there is no card left in the <b>deck</b>.";

                // Subtopic titles and descriptions pair by number from 1 to 7, the same way the
                // main topics do.
                case "SubTopic1TitleId": return "Location Cards";
                case "SubTopic2TitleId": return "Door Cards";
                case "SubTopic3TitleId": return "Dream Cards";
                case "SubTopic4TitleId": return "Play a Card";
                case "SubTopic5TitleId": return "Discard a Card";
                case "SubTopic6TitleId": return "Important";
                case "SubTopic7TitleId": return "Be careful";

                case "SubTopic1DescriptionId": return "The <b>Locations</b> are the magical places of the <b>Labyrinth</b> you will explore in your search for the eight oneiric <b>Doors</b>.\nThese are the cards you will have in your <b>hand</b>. Play and discard them skillfully in order to obtain the <b>Door</b> cards!";
                case "SubTopic2DescriptionId": return "The 8 oneiric <b>Doors</b> are the object of your quest: opening all 8 <b>Doors</b> is the victory condition of the game.";
                case "SubTopic3DescriptionId": return "The <b>Dream</b> cards will affect your quest in different ways. In the base game, you will encounter only one type of <b>Dream</b> card during your quest: <b>Nightmares</b>.\n\n<b>Nightmare</b> cards are also shuffled within the deck of cards.\nTo draw such a card will force you to choose one penalty, which compromise the success of your adventure.";
                case "SubTopic4DescriptionId": return "To play a card, drag and drop a card from your <b>hand</b> to the <b>Labyrinth</b>.";
                case "SubTopic5DescriptionId": return "To discard a card, drag and drop a card from your <b>hand</b> to the <b>discard pile</b>.";
                // Subtopics 6 and 7 cover a Prophecy with fewer than five cards left and one where
                // every revealed card is a door. Which page shows them is decided outside this
                // table.
                case "SubTopic6DescriptionId": return "If there are less than 5 cards remaining in the <b>deck</b>, all those cards will be revealed. You will still need to discard one of them and reorder the remaining cards.";
                case "SubTopic7DescriptionId": return "If all drawn cards are <b>Doors</b>, since it is mandatory that you discard a card, you automatically lose the game.";

                // Guided Tutorial

                case "GuidedTutorial1Id": return "You are a Dreamwalker, lost in a mysterious Labyrinth…"; 
                // Guided tutorial ids run from 1 to 93 with no gaps. Steps 1 to 3 split the
                // sentences of MainTopic1DescriptionId across three steps.
                case "GuidedTutorial2Id": return "Your goal: find the eight <b>oneiric doors</b>!";
                case "GuidedTutorial3Id": return "Onirim is a solo game. You play against the game.";
                // The hand size of 5 matches MainTopic6DescriptionId and the refill rule in step
                // 5.
                case "GuidedTutorial4Id": return "This is your <b>hand</b>. It will always contain 5 cards.";
                case "GuidedTutorial5Id": return "Every time you play or discard cards, your hand will automatically be refilled until you have 5.";
                case "GuidedTutorial6Id": return "There are 3 different types of cards in the game:\n - <b>Location</b>\n - <b>Door</b>\n - <b>Dream</b>";
                case "GuidedTutorial7Id": return "This is a <b>Location</b> card. Each Location card has a color and a symbol.";
                // The + joins two literals into one constant string. The runs of spaces line up
                // the two-column lists, and the same holds for step 13 below.
                case "GuidedTutorial8Id": return "The Location cards can be 4 different colors:\n - <b>Red</b>          - <b>Green</b>\n - <b>Blue</b>         - <b>Brown</b>" +
                        "\n\nAnd have 3 different symbols:\n - <b>Sun</b>          - <b>Moon</b>\n - <b>Key</b>";
                case "GuidedTutorial9Id": return "This is the <b>deck</b>. It is where your cards are drawn from. If the deck is ever reduced to zero, you lose the game!";
                case "GuidedTutorial10Id": return "This is the <b>Labyrinth</b>. It is where you will play Location cards in order to discover the oneiric doors.";
                case "GuidedTutorial11Id": return "This is the <b>discard pile</b>. It is where you will discard the cards you don't want to play.";
                case "GuidedTutorial12Id": return "These are the 8 <b>oneiric doors</b>. Find all 8 and you escape the Labyrinth and win the game!";
                case "GuidedTutorial13Id": return "There are 2 ways to discover an oneiric door:\n - Play 3 cards of the same color consecutively in the Labyrinth." + 
                        "\n - Have the key of the corresponding color in hand when drawing a door.";
                // Steps 14 to 19 play red sun, red moon, red sun. With two red suns and one red
                // moon, that is the only order that never puts two suns next to each other, and
                // the third red card then unlocks the door in step 20.
                case "GuidedTutorial14Id": return "Currently, you have 3 red cards in your hand. Start the game by playing a <b>red sun</b> in the Labyrinth.";
                case "GuidedTutorial15Id": return "Great! Remember that everytime you play a card, you will draw another automatically from the deck.";
                case "GuidedTutorial16Id": return "Now, there is one <b>golden rule</b> about the Labyrinth: A card played in the Labyrinth may not have any symbol in common with the last card played.";
                case "GuidedTutorial17Id": return "For instance, you could not play your other red sun now. You will need to play either a moon or a key.";
                case "GuidedTutorial18Id": return "Play the <b>red moon</b> card.";
                case "GuidedTutorial19Id": return "You just need one more card to unlock a door. Go ahead and play the second <b>red sun</b>!";
                case "GuidedTutorial20Id": return "You unlocked a red door! The color of the door you discover will always be the same as the last 3 cards you played in the Labyrinth.";
                case "GuidedTutorial21Id": return "After discovering a door the deck is reshuffled.";
                case "GuidedTutorial22Id": return "There are 2 doors for each color in the game: <b>red</b>, <b>blue</b>, <b>green</b> and <b>brown</b>.";
                case "GuidedTutorial23Id": return "Once both doors of the same color are discovered, playing 3 cards consecutively of that same color will only shuffle the deck.";
                case "GuidedTutorial24Id": return "Keep looking for a way out of the Labyrinth by discovering another door.";
                case "GuidedTutorial25Id": return "Well done. Now, try discovering a green door.";
                case "GuidedTutorial26Id": return "If you start by playing the green key, you will be stuck with 2 green suns in hand. Try playing a <b>green sun</b> first.";
                case "GuidedTutorial27Id": return "Oh no! You drew a Nightmare! In the basic game of Onirim, there is only one type of Dream card: the Nightmare.";
                // Steps 28 and 51 return " - " rather than an empty string, so a caller that
                // treats empty as an unknown id still sees them as present.
                case "GuidedTutorial28Id": return " - ";
                case "GuidedTutorial29Id": return "There are 4 different ways to resolve a Nightmare card.";
                case "GuidedTutorial30Id": return "First, you can discard all the cards in your hand.";
                case "GuidedTutorial31Id": return "Second, you can discard the top 5 cards of the deck.";
                case "GuidedTutorial32Id": return "Third, if you have a <b>key</b> in hand, you can discard it.";
                case "GuidedTutorial33Id": return "Finally, if you have at least one discovered door, you can send this door into <b>Limbo</b>.";
                case "GuidedTutorial34Id": return "Limbo is a temporary space for cards that are going to be reshuffled into the deck at the end of the turn.";
                case "GuidedTutorial35Id": return "Use the <b>blue key</b> to get rid of this Nightmare!";
                case "GuidedTutorial36Id": return "When selecting 1 of the 4 options, you need to confirm your choice by selecting the highlighted zone.";
                case "GuidedTutorial37Id": return "Select the third option (key) then select the <b>blue key</b> to get rid of the Nightmare.";
                case "GuidedTutorial38Id": return "After the nightmare is resolved, you will automatically draw cards until your hand is full of Location cards.";
                case "GuidedTutorial39Id": return "When you draw a door from the deck, 2 things can happen:";
                case "GuidedTutorial40Id": return "If you have a key in your hand that is the same color as the door you just drew, you may immediately discard it to unlock the door!";
                case "GuidedTutorial41Id": return "If you do not have a key that is the same color as the door, the door is automatically placed in Limbo.";
                case "GuidedTutorial42Id": return "When your hand is finally full again, all cards in Limbo are reshuffled into the deck.";
                // Ten Nightmares matches the 10 Dream cards in MainTopic2DescriptionId, since the
                // Nightmare is the only Dream type in the base game.
                case "GuidedTutorial43Id": return "There are 10 Nightmare cards shuffled into the deck in each game. You can see how many Nightmares remain in your deck here:";
                case "GuidedTutorial44Id": return "Play the <b>green sun</b> to discover your third oneiric door.";
                // Steps 45 and 46 restate the series rule from MainTopic5DescriptionId: the 4th
                // and 5th card of one color do nothing, and the 6th completes a new series.
                case "GuidedTutorial45Id": return "Remember that playing a 4th or 5th card of the same color in a row won't do anything.";
                case "GuidedTutorial46Id": return "However, playing a 6th card of the same color would trigger another door discovery (if doors of that color remain to be discovered).";
                case "GuidedTutorial47Id": return "Now, you've got 3 blue cards in hand, but in order to play them all, you'll need to start with a sun. Play your <b>red moon</b> to make a transition.";
                case "GuidedTutorial48Id": return "Discover the blue oneiric door.";
                case "GuidedTutorial49Id": return "The second green door! Since you have a <b>green key</b> in hand, you can discover the door right away!";
                // Steps 50 and 52 describe the right-hand true and left-hand false choices in
                // UnlockChoiceDraggable.OnEndDrag. That method ignores the left-hand drop while
                // IsTutorial is set, so step 52 only describes that option during the tutorial.
                case "GuidedTutorial50Id": return "To unlock the door with your key, drag and release the door card on the zone to the right, where the key symbol is.";
                case "GuidedTutorial51Id": return " - ";
                case "GuidedTutorial52Id": return "If for any reason you would not want to use your key, you can also drag the door on the zone to the left. This will put the door into Limbo.";
                // Steps 48 and 53 have the same text but separate ids, so either can be edited
                // alone.
                case "GuidedTutorial53Id": return "Discover the blue oneiric door.";
                case "GuidedTutorial54Id": return "Another nightmare…";
                case "GuidedTutorial55Id": return "Since you don't have a key this time, resolve this Nightmare with the second option (discard the top 5 cards of the deck).";
                case "GuidedTutorial56Id": return "Choose the second option and discard the top 5 cards of the deck.";
                // Steps 57 and 64 ask the player to select the deck or the hand, following the
                // confirmation rule given in step 36.
                case "GuidedTutorial57Id": return "Select the deck to confirm this choice.";
                case "GuidedTutorial58Id": return "Every Location card drawn is placed in the discard pile.";
                case "GuidedTutorial59Id": return "Every Door or Dream card drawn is placed in Limbo.";
                case "GuidedTutorial60Id": return "Remember that cards in Limbo will only be shuffled back into the deck when your hand is full again!";
                case "GuidedTutorial61Id": return "Again! Yes, this can happen.";
                case "GuidedTutorial62Id": return "Try resolving the Nightmare by using the first option (discard all cards in your hand).";
                case "GuidedTutorial63Id": return "Choose the first option and discard your hand to get past this nightmare.";
                case "GuidedTutorial64Id": return "Select your hand to confirm this choice.";
                case "GuidedTutorial65Id": return "When you choose this option, you draw a new hand full of Location cards only. This means that Door cards and Dream cards will be sent to Limbo.";
                case "GuidedTutorial66Id": return "Now, you don't want to play any of your cards in hand since you only need one more blue card to get the blue oneiric door.";
                case "GuidedTutorial67Id": return "Discard any card but the <b>green key</b> by dragging it to the discard pile.";
                case "GuidedTutorial68Id": return "Even if both green doors are discovered, keys are powerful, keep it for later use.";
                case "GuidedTutorial69Id": return "Still no blue card! Discard another card.";
                case "GuidedTutorial70Id": return "Finally! Discover the first blue door.";
                case "GuidedTutorial71Id": return "Excellent! With 5 out of 8 doors discovered, you are on your way out of this Labyrinth.";
                case "GuidedTutorial72Id": return "However, there are still many Nightmares left in the deck. They could compromise your goal.";
                case "GuidedTutorial73Id": return "To greatly improve your chances of discovering the remaining doors, you can trigger a <b>Prophecy</b>.";
                case "GuidedTutorial74Id": return "To trigger a Prophecy, you must discard a key.";
                case "GuidedTutorial75Id": return "Discard the <b>green key</b>.";
                case "GuidedTutorial76Id": return "Prophecies let you look at the top 5 cards of the deck.";
                // Step 78's warning that discarding a door loses the game is the same outcome
                // stated in SubTopic7DescriptionId.
                case "GuidedTutorial77Id": return "Now, choose 1 card to be discarded and re-order the other 4 cards as you like.";
                case "GuidedTutorial78Id": return "Door cards cannot be discarded or you will lose the game! However, you can get rid of Nightmares this way!";
                // Example: with cards arranged A B C D E, E is discarded and A is drawn first,
                // then B, C and D.
                case "GuidedTutorial79Id": return "The card you place furthest to the right will be discarded. The remaining cards will be drawn in the order you place them (from left to right).";
                case "GuidedTutorial80Id": return "When you are done ordering, click the Deck to end the Prophecy.";
                case "GuidedTutorial81Id": return "Go ahead and discard this Nightmare! (Drag it to the far right and then select the deck).";
                case "GuidedTutorial82Id": return "Play or Discard a card.";
                case "GuidedTutorial83Id": return "At any time, you can view the contents of the discard pile by clicking on it.";
                // Step 84 and MainTopic12DescriptionId both put the discard pile in the
                // lower-right corner, and step 86 puts the close arrow at the lower left.
                case "GuidedTutorial84Id": return "Select the discard pile on the lower-right corner.";
                case "GuidedTutorial85Id": return "Looking at the discard can be very useful, especially when there are few cards remaining in the deck.";
                case "GuidedTutorial86Id": return "When you are done looking at the discard pile, click the arrow on the lower-left to close this view.";
                case "GuidedTutorial87Id": return "That's all you need to know about the basic game of Onirim!";
                case "GuidedTutorial88Id": return "*Remember, every time your hand is full, you've got 2 options: Play or discard a card.";
                case "GuidedTutorial89Id": return "Here are 3 final tips for your future games:";
                case "GuidedTutorial90Id": return "First, don't forget that keys are extremely powerful! With keys you can get rid of Nightmares, discover doors immediately, and trigger Prophecies!";
                // Per color, 3 keys + 4 moons + 6 to 9 suns make 13 to 16 cards. Across four
                // colors that is 28 keys and moons, so the suns must total 30 to reach the 58
                // Location cards of MainTopic2DescriptionId.
                case "GuidedTutorial91Id": return "Second, pay attention to the number of cards you have left in the deck! Every color has 3 keys, 4 moons, and 6-9 suns. Consult the <b>Deck Content</b> page of the rulebook for details.";
                case "GuidedTutorial92Id": return "Finally, during a Prophecy, if one of the cards you drew is a door, you can place it on top if you need to shuffle your deck."; 
                // This is the last tutorial id, so GuidedTutorial94Id or any higher number falls
                // to the default.
                case "GuidedTutorial93Id": return "Now, you must escape the Labyrinth! Good luck!";

                // Any other id, including null, returns an empty string, so a missing key shows as
                // blank text instead of throwing.
                default: return string.Empty;
            }
        }
    }
}
