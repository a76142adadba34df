/*
 * Maps string identifiers to fixed German display text for menus, options, statistics, end-of-game
 * messages, the rulebook pages and a step-by-step guided tutorial. GermanStrings derives from
 * DefaultStrings and overrides its GetString, so code that holds a DefaultStrings reference gets
 * these German texts through the same call. The whole lookup is one switch over the identifier,
 * with no state, fields or caching. Each call builds nothing new and depends only on its argument.
 * An identifier with no matching case yields an empty string, and the base implementation is not
 * consulted.
 */
namespace Localization
{
  /// <summary>
  /// Subclass whose only behaviour is the GetString override below. It adds no fields, so instances
  /// are interchangeable and hold no per-instance state.
  /// </summary>
  public class GermanStrings: DefaultStrings
  {
    /// <summary>
    /// Empty body: construction only runs the implicit call to the parameterless DefaultStrings
    /// constructor, and nothing here needs to be set up before GetString is called.
    /// </summary>
    public GermanStrings()
    {
    }

    /// <summary>
    /// Returns the German text for id by matching it against the case labels below and falling back
    /// to string.Empty. The result is a literal, so repeated calls with the same id give the same
    /// text. Markup such as &lt;b&gt;…&lt;/b&gt; and escape sequences such as \n are returned as
    /// written; this method does not render, strip or substitute anything. To add a translation,
    /// add a case here. A duplicated label would not compile, so each identifier maps to exactly
    /// one string.
    /// </summary>
    public override string GetString(string id)
    {
      // A string switch compares with exact, case-sensitive ordinal equality, so "playid" or
      // "PlayId " with a trailing space fall to the default. A null id matches no constant label
      // and also reaches the default, returning string.Empty rather than throwing.
      switch (id) {
        // Main-menu and submenu labels are written in upper case, unlike most option and
        // statistics labels further down, which use normal capitalisation.
        case "PlayId":
          return "SPIELEN";
        case "NewGameId":
          return "NEUES SPIEL";
        case "ResumeGameId":
          return "WEITER";
        case "TutorialId":
          return "TUTORIAL";
        case "MoreId":
          return "MEHR";
        case "StatisticsId":
          return "STATISTIKEN";
        case "MoreGamesId":
          return "MEHR SPIELE";
        case "CreditsId":
          return "CREDITS";
        case "RulebooksId":
          return "REGELWERK";
        case "OptionsId":
          return "OPTIONEN";
        case "QuitGameId":
          return "SPIEL BEENDEN";
        // Navigation labels for moving through pages and leaving a game. QuitToMainId is the word
        // for main menu, not a literal quit-to-main phrase.
        case "BackId":
          return "ZURÜCK";
        case "NextId":
          return "NÄCHSTE";
        case "PreviousId":
          return "VORHERIGE";
        case "RestartId":
          return "NEU STARTEN";
        case "QuitToMainId":
          return "HAUPTMENÜ";
        // Each language name is given in that language rather than in German, except the heading
        // for the language setting itself, which is German. Only five languages have a case here:
        // English, French, Spanish, Italian and German.
        case "LanguageId":
          return "Sprache";
        case "EnglishId":
          return "English";
        case "FrenchId":
          return "Français";
        case "SpanishId":
          return "Español";
        case "ItalianId":
          return "Italiano";
        case "GermanId":
          return "Deutsch";
        // Labels for the settings toggles. SoundId stays as the English loanword, which is common
        // German usage.
        case "LossDetectionId":
          return "Anzeiger aussichtsloses Spiel";
        case "MusicId":
          return "Musik";
        case "SoundId":
          return "Sound";
        // The credit headings from AuthorId to DigitalExecutiveProducerId are returned in English,
        // not German.
        case "AuthorId":
          return "Author";
        case "ProgrammingAndDesignId":
          return "Programming and Design";
        case "GraphicDesignId":
          return "Graphic Design";
        case "DigitalExecutiveProducerId":
          return "Digital Executive Producer";
        // The returned text keeps the literal bracketed token [version] and has no space after the
        // colon. This method does not insert a version number, so whatever display uses it gets
        // the token exactly as shown.
        case "VersionId":
          return "Version:[version]";
        // Statistics labels: total games played and won, win ratio, and best and average
        // remaining. GamesId and CardsId are the plain plural nouns for games and cards.
        case "TotalPlayedId":
          return "Gesamte Spiele";
        case "TotalWonId":
          return "Gesamte Siege";
        case "WinningRatioId":
          return "Gewinnquote";
        case "BestRemainingId":
          return "Bestes Restergebnis";
        case "AverageRemainingId":
          return "Durchschnittlicher Rest";
        case "GamesId":
          return "Spiele";
        case "CardsId":
          return "Karten";
        case "ResetId":
          return "Zurücksetzen";
        // Confirmation prompts end in a question mark and expect a yes or no style answer.
        // TakingLossWarningId says that starting a new game while one exists counts as a loss in
        // the statistics.
        case "ResetStatisticsConfirmationId":
          return "Bist du sicher, dass du deine Statistiken zurücksetzen möchtest?";
        case "TakingLossWarningId":
          return "Bestehendes Spiel gefunden. Wenn du ein neues Spiel beginnst, zählt dies in deiner Statistik als Niederlage. Trotzdem fortfahren?";
        case "RestartTutorialWarningId":
          return "Bist du sicher, dass du das komplette Tutorial erneut starten möchtest?";
        // End-of-game messages. The loss text ends in an ellipsis, the win text in an exclamation
        // mark.
        case "YouWonId":
          return "Du hast gewonnen!";
        case "YouLostId":
          return "Du hast verloren...";
        case "BaseGameId":
          return "Basisspiel";
        // Rulebook page titles, numbered 1 to 13. Each MainTopicNTitleId pairs with the
        // MainTopicNDescriptionId of the same number below. For example, MainTopic9TitleId is
        // Albträume and MainTopic9DescriptionId lists the four nightmare choices.
        case "MainTopic1TitleId":
          return "Übersicht";
        case "MainTopic2TitleId":
          return "Bestandteile";
        case "MainTopic3TitleId":
          return "Inhalt des Zugstapels";
        case "MainTopic4TitleId":
          return "Das Labyrinth";
        case "MainTopic5TitleId":
          return "Pforten finden";
        case "MainTopic6TitleId":
          return "Spielzug";
        case "MainTopic7TitleId":
          return "Karten ziehen";
        case "MainTopic8TitleId":
          return "Prophezeiungen";
        case "MainTopic9TitleId":
          return "Albträume";
        case "MainTopic10TitleId":
          return "Der Limbus";
        case "MainTopic11TitleId":
          return "Den Zugstapel mischen";
        case "MainTopic12TitleId":
          return "Der Ablagestapel";
        case "MainTopic13TitleId":
          return "Spielende";
        // Descriptions use \n for line breaks and \n\n for a blank line between paragraphs, and
        // <b>…</b> to bold game terms such as Labyrinth and Zugstapel. Keep the tags balanced when
        // editing, because they are passed on unchanged.
        case "MainTopic1DescriptionId":
          return "Du bist ein Traumwandler, gefangen in einem geheimnisvollen Labyrinth...\nDein Ziel: finde die acht oneirischen Pforten!\n\nOnirim ist ein Solitär-Spiel. Du spielst gegen das Spiel.";
        // The card counts add up: 58 location cards plus 8 door cards plus 10 dream cards gives
        // the stated 76. The extra spaces before the 8 line up the single-digit count under the
        // two-digit ones.
        case "MainTopic2DescriptionId":
          return "Das Basisspiel beinhaltet 76 Karten:\n\n- 58 <b>Orts</b>-Karten\n-   8 <b>Pforten</b>-Karten\n- 10 <b>Traum</b>-Karten.";
        case "MainTopic3DescriptionId":
          return "Hier sind alle Karten des Basisspiels:";
        // States the core placement rule: a card played into the labyrinth may not show the same
        // symbol as the card played before it. Sun, moon and key are the three symbols.
        case "MainTopic4DescriptionId":
          return "Das ist dein zu erstellendes <b>Labyrinth</b>. Jedes Mal, wenn du eine Karte spielst, wird diese Karte am Ende des <b>Labyrinths</b> platziert.\nDabei gibt es eine goldene Regel: die gespielte Karte darf nicht das gleiche Symbol haben wie die vorher gespielte Karte.\nEs gibt drei Symbole: Sonne, Mond und Schlüssel.";
        // Explains the door reward: three cards of one colour in a row earn a door of that colour.
        // A fourth card of that colour starts a new run, so the run is counted in blocks of three,
        // not as a sliding window.
        case "MainTopic5DescriptionId":
          return "Hat die gerade gespielte Karte die gleiche Farbe wie die beiden vorhergehenden, erhältst du eine <b>Pforten</b>-Karte dieser Farbe! Diese <b>Pforten</b>-Karte wird aus dem <b>Zugstapel</b> genommen und der <b>Zugstapel</b> wird gemischt.\n\nWichtig!\nWird eine vierte Karte mit der gleichen Farbe wie die vorherigen gelegt, zählt sie als die erste Karte einer neuen Folge dieser Farbe.";
        case "MainTopic6DescriptionId":
          return "Sobald du fünf Karten in der <b>Hand</b> hast, hast du zwei Möglichkeiten: Entweder spielst du eine Karte in das <b>Labyrinth</b> oder du wirfst eine Karte ab.";
        case "MainTopic7DescriptionId":
          return "Nachdem du eine Handlung ausgeführt hast, wird automatisch eine Karte vom <b>Zugstapel</b> in deine <b>Hand</b> gezogen.\n- <b>Orts</b>-Karten werden in deiner <b>Hand</b> platziert.\n- <b>Traum</b>-Karten lösen ein Ereignis aus, das eine sofortige Aktion verlangt (Mehr dazu in Punkt 9: Albträume)\n- <b>Pforten</b>-Karten werden sofort auf den <b>Limbus</b> abgelegt, es sei denn, du hast einen Schlüssel der gleichen Farbe in deiner Hand. Trifft dies zu, hast du die CHANCE, die <b>Pforte</b> sofort zu erkunden, indem du den Schlüssel abwirfst.";
        case "MainTopic8DescriptionId":
          return "Wenn du eine Karte mit einem <b>Schlüssel</b>-Symbol abwirfst, erzeugst du eine <b>Prophezeiung</b>.\nWährend einer <b>Prophezeiung</b>, siehst du dir die oberen fünf Karten des <b>Zugstapels</b> an, sortierst sie, wirfst eine von ihnen ab und legst die verbleibenden vier Karten oben auf den <b>Zugstapel</b> zurück.";
        // The four nightmare choices given here match the tutorial steps GuidedTutorial30Id to
        // GuidedTutorial33Id: discard the hand, discard the top five cards, discard a key, or move
        // a found door to the limbo.
        case "MainTopic9DescriptionId":
          return "Wenn du eine <b>Albtraum</b>-Karte ziehst, musst du dich für eine der folgenden vier Möglichkeiten entscheiden:\n- Wirf deine gesamte <b>Hand</b> ab und ziehe fünf <b>Orts</b>-Karten vom <b>Zugstapel</b>. <b>Pforten</b>- und <b>Traum</b>-Karten werden auf den <b>Limbus</b> abgelegt.\n- Ziehe die oberen fünf Karten vom <b>Zugstapel</b>: wirf alle diese Karten ab, außer <b>Pforten</b>- und <b>Traum</b>-Karten, diese werden auf den <b>Limbus</b> gelegt.\n- Wirf eine <b>Schlüssel</b>-Karte aus deiner <b>Hand</b> ab.\n- Lege eine deiner entdeckten <b>Pforten</b>-Karten auf den <b>Limbus</b>.";
        case "MainTopic10DescriptionId":
          return "Der <b>Limbus</b> ist ein vorübergehender Platz für Karten, die am Ende eines Zuges wieder in den <b>Zugstapel</b> gemischt werden.";
        // Gives both conditions for shuffling the draw pile, joined by an upper-case ODER (or) to
        // mark them as alternatives.
        case "MainTopic11DescriptionId":
          return "Der <b>Zugstapel</b> wird gemischt, wenn du beim Platzieren von drei Karten in Folge in das <b>Labyrinth</b> eine <b>Pforte</b> entdeckst ODER wenn sich in deiner <b>Hand</b> nur <b>Orts</b>-Karten befinden, während Karten auf dem <b>Limbus</b> liegen.";
        case "MainTopic12DescriptionId":
          return "Der <b>Ablagestapel</b> befindet sich unten rechts im Spiel. Du kannst Karten auf ihn ziehen, um sie abzuwerfen oder ihn anklicken, um seinen Inhalt zu sehen.";
        case "MainTopic13DescriptionId":
          return "Sieg\nDu gewinnst, sobald alle acht <b>Pforten</b>-Karten gefunden wurden.\n\nNiederlage\nDu verlierst, wenn du eine Karte ziehen musst, um deine <b>Hand</b> aufzufüllen und keine Karten mehr auf dem <b>Zugstapel</b> vorhanden sind.";
        // Sub-topic titles 1 to 7 pair with SubTopicNDescriptionId by number. Topics 1 to 3
        // describe the card types, 4 and 5 the drag gestures, and 6 and 7 the special cases for
        // prophecies.
        case "SubTopic1TitleId":
          return "Orts-Karten";
        case "SubTopic2TitleId":
          return "Pforten-Karten";
        case "SubTopic3TitleId":
          return "Traum-Karten";
        case "SubTopic4TitleId":
          return "Eine Karte spielen";
        case "SubTopic5TitleId":
          return "Eine Karte abwerfen";
        case "SubTopic6TitleId":
          return "Wichtig";
        case "SubTopic7TitleId":
          return "Sei vorsichtig";
        case "SubTopic1DescriptionId":
          return "Die <b>Orte</b> sind die magischen Räume des <b>Labyrinths</b>, die du bei deiner Suche nach den acht oneirischen <b>Pforten</b> erkunden wirst.\nDas sind die Karten, die du in deiner <b>Hand</b> haben wirst. Du solltest sie geschickt spielen und abwerfen, um die <b>Pforten</b>-Karten zu erhalten.";
        case "SubTopic2DescriptionId":
          return "Die acht oneirischen <b>Pforten</b> sind Gegenstand deiner Suche: das Öffnen aller acht <b>Pforten</b> ist die Voraussetzung zum Gewinnen des Spiels.";
        case "SubTopic3DescriptionId":
          return "Die <b>Traum</b>-Karten werden deine Suche auf unterschiedliche Art beeinflussen. Im Basisspiel wirst du bei deiner Suche nur auf eine Art von <b>Traum</b>-Karte stoßen: <b>Albträume</b>.\n\n<b>Albtraum</b>-Karten werden ebenfalls in den Zugstapel gemischt.\nDas Ziehen einer solchen Karte zwingt dich dazu, eine Strafe auszuwählen, die den erfolgreichen Verlauf deines Abenteuers beeinträchtigt.";
        case "SubTopic4DescriptionId":
          return "Um eine Karte zu spielen, halte und ziehe sie von deiner <b>Hand</b> in das <b>Labyrinth</b>.";
        case "SubTopic5DescriptionId":
          return "Zum Abwerfen einer Karte, halte und ziehe sie von deiner <b>Hand</b> auf den <b>Ablagestapel</b>.";
        // Covers a prophecy with fewer than five cards left: all remaining cards are shown, one
        // must still be discarded, and the rest are reordered. For example, with three cards left,
        // one is discarded and two go back.
        case "SubTopic6DescriptionId":
          return "Wenn im <b>Zugstapel</b> weniger als fünf Karten vorhanden sind, werden all diese Karten offengelegt. Du musst auch dann noch eine von ihnen abwerfen und die verbleibenden Karten neu ordnen.";
        case "SubTopic7DescriptionId":
          return "Wenn alle gezogenen Karten <b>Pforten</b> sind, verlierst du automatisch das Spiel, da vorgeschrieben ist, dass du eine Karte abwerfen musst.";
        // GuidedTutorial1Id to GuidedTutorial93Id form one numbered sequence of tutorial messages.
        // The first three repeat the sentences of MainTopic1DescriptionId, split into separate
        // steps.
        case "GuidedTutorial1Id":
          return "Du bist ein Traumwandler, gefangen in einem geheimnisvollen Labyrinth...";
        case "GuidedTutorial2Id":
          return "Dein Ziel: finde die acht <b>oneirischen Pforten</b>!";
        case "GuidedTutorial3Id":
          return "Onirim ist ein Solitär-Spiel. Du spielst gegen das Spiel.";
        // States the hand invariant that the tutorial repeats elsewhere: the hand is refilled to
        // five cards after every play or discard.
        case "GuidedTutorial4Id":
          return "Dies ist deine <b>Hand</b>. Sie wird immer fünf Karten enthalten.";
        case "GuidedTutorial5Id":
          return "Jedes Mal, wenn du Karten spielst oder abwirfst, wird deine Hand automatisch wieder auf fünf aufgefüllt.";
        case "GuidedTutorial6Id":
          return "Es gibt drei verschiedene Kartenarten im Spiel:\n - <b>Ort</b>\n - <b>Pforte</b>\n - <b>Traum</b>";
        case "GuidedTutorial7Id":
          return "Das ist eine <b>Orts</b>-Karte. Jede Orts-Karte verfügt über eine Farbe und ein Symbol.";
        // Spaces inside the lines pad the colour and symbol names into two visual columns, and
        // \n\n separates the colour list from the symbol list. Changing the spacing changes the
        // layout in whatever displays the text.
        case "GuidedTutorial8Id":
          return "Die Orts-Karten können vier verschiedene Farben haben:\n - <b>Rot</b>          - <b>Grün</b>\n - <b>Blau</b>         - <b>Braun</b>\n\nUnd sie haben drei unterschiedliche Symbole:\n - <b>Sonne</b>          - <b>Mond</b>\n - <b>Schlüssel</b>";
        case "GuidedTutorial9Id":
          return "Dies ist der <b>Zugstapel</b>. Von hier werden deine Karten gezogen. Sobald der Zugstapel alle ist, verlierst du das Spiel!";
        case "GuidedTutorial10Id":
          return "Dies ist das <b>Labyrinth</b>. Hierhin wirst du Orts-Karten spielen, um die oneirischen Pforten zu finden.";
        case "GuidedTutorial11Id":
          return "Dies ist der <b>Ablagestapel</b>. Hier legst du die Karten ab, die du nicht spielen möchtest.";
        case "GuidedTutorial12Id":
          return "Dies sind die acht <b>oneirischen Pforten</b>. Finde alle acht und du entkommst dem Labyrinth und gewinnst das Spiel!";
        // The two ways to find a door listed here are the same two described in
        // MainTopic5DescriptionId and MainTopic7DescriptionId: three same-coloured cards in a row,
        // or drawing a door while holding a key of its colour.
        case "GuidedTutorial13Id":
          return "Es gibt zwei Wege, um eine oneirische Pforte zu finden:\n - Spiele drei Karten der gleichen Farbe nacheinander in das Labyrinth.\n - Habe beim Ziehen einer Pforte den Schlüssel der entsprechenden Farbe in deiner Hand.";
        case "GuidedTutorial14Id":
          return "Momentan hast du drei rote Karten in deiner Hand. Beginne das Spiel mit dem Spielen einer <b>roten Sonne</b> in das Labyrinth.";
        case "GuidedTutorial15Id":
          return "Großartig! Erinnere dich, dass nach jedem Spielen einer Karte automatisch eine neue vom Zugstapel gezogen wird.";
        case "GuidedTutorial16Id":
          return "Nun gibt es eine <b>goldene Regel</b> bezüglich des Labyrinths: Eine in das Labyrinth gespielte Karte darf nicht das gleiche Symbol wie die vorher gespielte Karte haben.";
        case "GuidedTutorial17Id":
          return "Beispielsweise kannst du jetzt nicht die andere rote Sonne spielen. Du musst entweder einen Mond oder einen Schlüssel spielen.";
        case "GuidedTutorial18Id":
          return "Spiele die <b>rote Mond</b>-Karte.";
        case "GuidedTutorial19Id":
          return "Du brauchst nur noch eine weitere Karte, um eine Pforte zu erhalten. Mache weiter und spiele die zweite <b>rote Sonne</b>!";
        case "GuidedTutorial20Id":
          return "Du hast eine rote Pforte erhalten! Die Farbe deiner gefundenen Pforte entspricht stets der Farbe der letzten drei Karten, die du im Labyrinth gespielt hast.";
        case "GuidedTutorial21Id":
          return "Nachdem du eine Pforte gefunden hast, wird der Zugstapel neu gemischt.";
        // Two doors for each of four colours gives 2 × 4 = 8, the same total of eight doors needed
        // to win in MainTopic13DescriptionId.
        case "GuidedTutorial22Id":
          return "Im Spiel gibt es pro Farbe zwei Pforten: <b>rot</b>, <b>blau</b>, <b>grün</b> und <b>braun</b>.";
        case "GuidedTutorial23Id":
          return "Wurden beide Pforten der gleichen Farbe gefunden, wird beim erneuten Spielen von drei aufeinanderfolgenden Karten dieser Farbe nur der Zugstapel neu gemischt.";
        case "GuidedTutorial24Id":
          return "Suche weiter nach einem Ausweg aus dem Labyrinth, indem du eine weitere Pforte findest.";
        case "GuidedTutorial25Id":
          return "Gut gemacht. Versuche nun, eine grüne Pforte zu finden.";
        case "GuidedTutorial26Id":
          return "Wenn du zuerst den grünen Schlüssel spielst, wirst du dich mit zwei grünen Sonnen in der Hand blockieren. Versuche also, zuerst eine <b>grüne Sonne</b> zu spielen.";
        case "GuidedTutorial27Id":
          return "Oh nein! Du hast einen Albtraum gezogen! Im Basisspiel von Onirim gibt es nur eine Art von Traum-Karten: den Albtraum.";
        // Returns a short spaced dash instead of a sentence, unlike the neighbouring tutorial
        // steps.
        case "GuidedTutorial28Id":
          return " - ";
          // Starts the tutorial's account of the four ways to deal with a nightmare.
          // GuidedTutorial30Id to GuidedTutorial33Id then present them in order with Erstens,
          // Zweitens, Drittens and schließlich.
          case "GuidedTutorial29Id":
          return "Es gibt vier verschiedene Wege, mit einer Albtraum-Karte umzugehen.";
        case "GuidedTutorial30Id":
          return "Erstens kannst du alle Karten deiner Hand abwerfen.";
        case "GuidedTutorial31Id":
          return "Zweitens kannst du die fünf oberen Karten des Zugstapels abwerfen.";
        // The returned text ends with a trailing space after the period, and the space is returned
        // unchanged.
        case "GuidedTutorial32Id":
          return "Drittens kannst du sie, falls du einen <b>Schlüssel</b> in der Hand hast, abwerfen. ";
        case "GuidedTutorial33Id":
          return "Und schließlich kannst du, falls du bereits mindestens eine Tür gefunden hast, diese Tür auf den <b>Limbus</b> geben.";
        case "GuidedTutorial34Id":
          return "Der Limbus ist ein vorübergehender Platz für Karten, die am Ende eines Zuges wieder in den Zugstapel gemischt werden.";
        case "GuidedTutorial35Id":
          return "Nutze den <b>blauen Schlüssel</b>, um den Albtraum loszuwerden!";
        case "GuidedTutorial36Id":
          return "Wenn du eine der vier Optionen ausgewäht hast, musst du deine Auswahl bestätigen, indem du den markierten Bereich auswählst.";
        case "GuidedTutorial37Id":
          return "Wähle die dritte Option aus (Schlüssel), wähle danach den <b>blauen Schlüssel</b>, um den Albtraum loszuwerden.";
        case "GuidedTutorial38Id":
          return "Nach der Auflösung des Albtraums, ziehst du automatisch Karten, bis deine Hand voller Orts-Karten ist.";
        case "GuidedTutorial39Id":
          return "Ziehst du eine Pforte vom Zugstapel, können zwei Dinge geschehen:";
        case "GuidedTutorial40Id":
          return "Hast du einen Schlüssel in der Hand in der gleichen Farbe wie die eben gezogene Karte, darfst du sie sofort abwerfen, um die Pforte zu öffnen!";
        case "GuidedTutorial41Id":
          return "Hast du keinen Schlüssel in der gleichen Farbe wie die Pforte, wird die Pforte automatisch auf den Limbus verschoben.";
        case "GuidedTutorial42Id":
          return "Wenn deine Hand schließlich wieder aufgefüllt ist, werden alle Karten des Limbus in den Zugstapel gemischt.";
        // Ends with a colon and a space. This method appends no count, so the text ends there
        // unless the caller adds something.
        case "GuidedTutorial43Id":
          return "In jedem Spiel befinden sich 10 Albtraum-Karten im Zugstapel. Hier siehst du, wieviele Albträume noch in deinem Zugstapel verbleiben: ";
        case "GuidedTutorial44Id":
          return "Spiele die <b>grüne Sonne</b>, um deine dritte oneirische Pforte zu finden.";
        // Worked run count: cards 1 to 3 of one colour earn a door, cards 4 and 5 start a new run
        // and do nothing yet, and card 6 completes that second block of three, earning another
        // door only if one of that colour is still unfound.
        case "GuidedTutorial45Id":
          return "Behalte in Erinnerung, dass das Spielen einer vierten oder fünften Karte der gleichen Farbe nacheinander nichts bewirkt.";
        case "GuidedTutorial46Id":
          return "Jedoch bewirkt das Spielen einer sechsten Karte der gleichen Farbe das Entdecken einer weiteren Pforte (falls noch Pforten dieser Farbe zum Entdecken übrig sind).";
        case "GuidedTutorial47Id":
          return "Nun hast du drei blaue Karten in der Hand, aber um sie alle zu spielen, musst du mit einer Sonne beginnen. Spiele deinen <b>roten Mond</b> als Übergang.";
        case "GuidedTutorial48Id":
          return "Finde die blaue oneirische Pforte.";
        case "GuidedTutorial49Id":
          return "Die zweite grüne Pforte! Da du einen <b>grünen Schlüssel</b> in der Hand hast, kannst du die Pforte direkt öffnen!";
        // Describes opening a door with a key by dragging the door card to the right-hand area.
        // GuidedTutorial52Id gives the opposite drag to the left, which sends the door to the
        // limbo instead.
        case "GuidedTutorial50Id":
          return "Um die Pforte mit deinem Schlüssel freizuschalten, halte und ziehe die Pforten-Karte nach rechts in den Bereich, wo sich das Schlüssel-Symbol befindet.";
        // Same spaced dash as GuidedTutorial28Id, returned instead of a sentence.
        case "GuidedTutorial51Id":
          return " - ";
        case "GuidedTutorial52Id":
          return "Solltest du deinen Schlüssel, aus welchem Grund auch immer, nicht nutzen wollen, kannst du die Pforte auch auf den linken Bereich ziehen. Dadurch wird die Karte auf den Limbus gelegt.";
        // The text is identical to GuidedTutorial48Id, so the two identifiers show the same
        // sentence.
        case "GuidedTutorial53Id":
          return "Finde die blaue oneirische Pforte.";
        case "GuidedTutorial54Id":
          return "Ein weiterer Albtraum...";
        // Tutorial steps 55 to 60 walk through the second nightmare option: discard the top five
        // draw cards, with locations going to the discard pile and doors or dreams going to the
        // limbo.
        case "GuidedTutorial55Id":
          return "Da du dieses Mal keinen Schlüssel zur Verfügung hast, entferne den Albtraum mit der zweiten Option (werfe die oberen fünf Karten des Zugstapels ab).";
        case "GuidedTutorial56Id":
          return "Wähle die zweite Option und werfe die oberen fünf Karten des Zugstapels ab.";
        case "GuidedTutorial57Id":
          return "Wähle den Zugstapel aus, um deine Auswahl zu bestätigen.";
        case "GuidedTutorial58Id":
          return "Jede gezogene Orts-Karte wird auf den Ablagestapel abgelegt.";
        case "GuidedTutorial59Id":
          return "Jede gezogene Pforten- oder Traum-Karte wird auf dem Limbus platziert.";
        case "GuidedTutorial60Id":
          return "Erinnere dich, dass die Karten des Limbus nur wieder in den Zugstapel gemischt werden, wenn deine Hand erneut aufgefüllt ist!";
        case "GuidedTutorial61Id":
          return "Schon wieder! Ja, das kann passieren.";
        case "GuidedTutorial62Id":
          return "Versuche den Albtraum mit der ersten Option aufzulösen (wirf alle Karten deiner Hand ab).";
        case "GuidedTutorial63Id":
          return "Wähle die erste Option aus und wirf alle Karten deiner Hand ab, um diesen Albtraum zu überwinden.";
        case "GuidedTutorial64Id":
          return "Wähle deine Hand aus, um deine Auswahl zu bestätigen.";
        case "GuidedTutorial65Id":
          return "Wenn du diese Option auswählst, ziehst du eine neue Hand mit ausschließlich Orts-Karten. Das bedeutet, dass Pforten- und Traum-Karten auf den Limbus abgelegt werden.";
        case "GuidedTutorial66Id":
          return "Nun willst du keine der Karten in deiner Hand spielen, denn du brauchst nur noch eine weitere blaue Karte, um die blaue oneirische Pforte zu bekommen.";
        case "GuidedTutorial67Id":
          return "Wirf eine beliebige Karte, außer den <b>grünen Schlüssel</b> ab, indem du sie auf den Ablagestapel ziehst.";
        case "GuidedTutorial68Id":
          return "Selbst wenn beide grüne Pforten gefunden wurden, sind die Schlüssel bedeutend, hebe sie also für späteren Gebrauch auf.";
        case "GuidedTutorial69Id":
          return "Immer noch keine blaue Karte! Wirf eine andere Karte ab.";
        case "GuidedTutorial70Id":
          return "Endlich! Suche dir die erste blaue Pforte heraus.";
        // Five of eight found leaves three doors still to find in the tutorial game.
        case "GuidedTutorial71Id":
          return "Exzellent! Mit fünf von acht gefundenen Pforten bist du auf dem besten Weg aus diesem Labyrinth.";
        case "GuidedTutorial72Id":
          return "Trotzdem gibt es noch immer einige Albträume im Zugstapel. Sie könnten deinem Ziel gefährlich werden.";
        case "GuidedTutorial73Id":
          return "Um deine Chancen auf das Finden der verbleibenden Pforten deutlich zu erhöhen, kannst du eine <b>Prophezeiung</b> hervorrufen.";
        case "GuidedTutorial74Id":
          return "Um eine Prophezeiung zu erzeugen, musst du einen Schlüssel abwerfen.";
        case "GuidedTutorial75Id":
          return "Wirf den <b>grünen Schlüssel</b> ab.";
        case "GuidedTutorial76Id":
          return "Prophezeiungen erlauben es dir, die oberen fünf Karten des Zugstapels anzusehen.";
        case "GuidedTutorial77Id":
          return "Wähle nun eine Karte zum Abwerfen aus und ordne die anderen vier Karten an wie du möchtest.";
        // Warns that discarding a door card during a prophecy loses the game, which is the same
        // rule as SubTopic7DescriptionId, and points out that a nightmare can be discarded this
        // way.
        case "GuidedTutorial78Id":
          return "Pforten-Karten können nicht abgeworfen werden oder du verlierst das Spiel! Dennoch kannst du auf diese Weise Albträume loswerden!";
        // Describes the prophecy ordering: the card dragged furthest right is discarded, and the
        // rest are drawn from left to right in the order the player leaves them.
        case "GuidedTutorial79Id":
          return "Die Karte, die du am weitesten nach rechts ziehst, wird abgeworfen. Die verbleibenden Karten werden in der Reihenfolge gezogen, wie du sie anordnest (von links nach rechts).";
        case "GuidedTutorial80Id":
          return "Wenn du mit dem Sortieren fertig bist, klicke auf den Zugstapel, um die Prophezeiung abzuschließen.";
        case "GuidedTutorial81Id":
          return "Mache weiter und wirf den Albtraum ab! (Ziehe die Karte weit nach rechts und wähle dann den Zugstapel aus).";
        case "GuidedTutorial82Id":
          return "Spiele eine Karte oder wirf eine ab.";
        case "GuidedTutorial83Id":
          return "Du kannst jederzeit den Inhalt des Ablagestapels ansehen, indem du auf ihn klickst.";
        case "GuidedTutorial84Id":
          return "Wähle den Ablagestapel in der unteren rechten Ecke aus.";
        case "GuidedTutorial85Id":
          return "Sich den Ablagestapel anzusehen, kann sehr nützlich sein, vor allem dann, wenn nur noch wenige Karten im Zugstapel übrig sind.";
        case "GuidedTutorial86Id":
          return "Wenn du mit dem Durchsehen des Ablagestapels fertig bist, klicke auf den Pfeil unten links, um die Ansicht zu schließen.";
        case "GuidedTutorial87Id":
          return "Das ist alles, was du über das Basisspiel Onirim wissen musst!";
        // The returned text begins with an asterisk, which is part of the string itself and not
        // markup.
        case "GuidedTutorial88Id":
          return "*Behalte in Erinnerung, jedes Mal, wenn deine Hand voll ist, hast du zwei Möglichkeiten: Eine Karte spielen oder abwerfen.";
        case "GuidedTutorial89Id":
          return "Hier sind drei abschließende Tipps für zukünftige Spiele:";
        case "GuidedTutorial90Id":
          return "Erstens, vergiss nicht, dass Schlüssel äußerst mächtig sind! Mit Schlüsseln kannst du Albträume verjagen, Türen sofort öffnen und Prophezeiungen hervorrufen!";
        // The per-colour counts fit the rulebook totals: four colours times three keys and four
        // moons gives 28 cards, leaving 58 minus 28, or 30, of the location cards as suns spread
        // across the colours.
        case "GuidedTutorial91Id":
          return "Zweitens, achte darauf, wieviele Karten noch im Zugstapel sind! Jede Farbe hat drei Schlüssel, vier Monde und sechs bis neun Sonnen. Schaue für Details auf der Seite <b>Inhalt des Zugstapels</b> des Regelwerks nach.";
        case "GuidedTutorial92Id":
          return "Und abschließend, sollte während einer Prophezeiung eine deiner gezogenen Karten eine Pforte sein, kannst du sie oben auflegen, wenn du deinen Zugstapel mischen musst.";
        case "GuidedTutorial93Id":
          return "Nun liegt es an dir, dem Labyrinth zu entkommen! Viel Glück!";
        // Any identifier not listed, including null and differently cased ids, returns
        // string.Empty. Callers therefore get an empty label rather than an exception or the id
        // itself, and DefaultStrings.GetString is never called from this override.
        default:
          return string.Empty;
      }
    }
  }
}
