/*
 * Checks whole matches end to end: each test sets up a match with Save (a hand, the deck's top
 * cards and an optional change to the GameState), starts it with Start, sends gestures with Do,
 * and looks for event lines such as "OnDraw GreenSun1" in the text these return. Statistics, the
 * saved match and preferences stay shared between tests, so tests that check them reset them
 * first.
 */
using System.Linq;
using Common;
using Game.GameCommon;
using Logic;
using UnityEngine;
using UnityStandIn;
using Xunit;
using static Tests.Scene;

namespace Tests
{
	/// <summary>
	/// Whole matches, driven through GameManager as the host drives it.
	/// </summary>
	public class MatchTests
	{
		/// <summary>
		/// A five-card hand with a single key, BlueKey1; HAND.Take(4) drops BlueSun1, so Start has
		/// to draw one card to fill the hand.
		/// </summary>
		static readonly CardId[] HAND = Ids("BlueKey1", "RedSun1", "RedMoon1", "BlueMoon1", "BlueSun1");

		[Fact]
		public void NewMatchDealsFiveLocationsAndSavesIt()
		{
			SaveLoadGame.ClearGame();
			string output = Start();

			Assert.Contains("OnDeckCount 76", output);
			string deal = output.Split('\n').Single(l => l.StartsWith("OnDrawHand "));
			CardId[] hand = deal.Split(' ').Skip(1).Select(w => Ids(w.Trim())[0]).ToArray();
			Assert.Equal(5, hand.Length);
			Assert.All(hand, id => Assert.True(CardHelper.IsLocation(id)));
			GameState saved = SaveLoadGame.LoadGame();
			// 76 cards are reported in the deck, then five are dealt, so 76 - 5 = 71 stay in the
			// saved deck.
			Assert.Equal(71, saved.Deck.Count());
			Assert.Empty(saved.Limbo);
		}

		[Fact]
		public void ThirdRedInARowOpensARedDoorFromTheDeck()
		{
			Save(Ids("RedSun1", "RedMoon1", "RedSun2", "BlueMoon1", "BlueSun1"), Ids("GreenSun1", "GreenSun2", "GreenSun3"));
			Start();

			// Playing the first red card refills the hand from the deck's top, GreenSun1; the door
			// only comes on the third red in a row.
			Assert.Contains("OnDraw GreenSun1", Do("Play RedSun1"));
			Assert.DoesNotContain("OnUnlockFromDeck", Do("Play RedMoon1"));
			string output = Do("Play RedSun2");

			Assert.Contains("OnUnlockFromDeck RedDoor1", output);
			Assert.Contains("OnShuffleDeck", output);
		}

		[Fact]
		public void KeyDiscardStartsAProphecyAndTheOrderChosenIsDrawn()
		{
			Save(HAND, Ids("GreenSun1", "GreenSun2", "GreenSun3", "GreenSun4", "GreenSun5"));
			Start();

			Assert.Contains("OnProphecy GreenSun1 GreenSun2 GreenSun3 GreenSun4 GreenSun5", Do("Discard BlueKey1"));
			Assert.Contains("OnDraw GreenSun3", Do("ProphecyReorder GreenSun3 GreenSun1 GreenSun2 GreenSun4 GreenSun5"));
			Assert.Contains("OnShowDiscardPile BlueKey1 GreenSun5", Do("GetDiscardPile"));
		}

		[Fact]
		public void ProphecyOfDoorsOnlyLoses()
		{
			Save(HAND, Ids("RedDoor1", "RedDoor2", "BlueDoor1", "BlueDoor2", "GreenDoor1"));
			Start();

			Assert.Contains("OnDefeat", Do("Discard BlueKey1"));
		}

		[Theory]
		[InlineData("KillWithKey BlueKey1", "OnDiscardCard BlueKey1")]
		[InlineData("KillWithDoor RedDoor1", "OnDiscardDoorToLimbo RedDoor1")]
		[InlineData("KillWithDeck", "OnDrawToLimbo BrownDoor1")]
		[InlineData("KillWithHand", "OnDraw GreenSun1")]
		public void NightmareIsResolvedByEachChoice(string gesture, string expected)
		{
			// RedDoor1 is opened beforehand so KillWithDoor has a door to give up, and BlueKey1 in
			// the hand makes KillWithKey possible; the discard of RedSun1 draws Nightmare1 first.
			Save(HAND, Ids("Nightmare1", "GreenSun1", "GreenSun2", "BrownDoor1", "GreenSun3", "GreenSun4", "GreenSun5", "GreenSun6", "GreenSun7"),
				state => state.OpenedDoors.Add((DoorCard)Take(state, CardId.RedDoor1)));
			Start();

			Assert.Contains("OnNightmareDrawn Nightmare1 True True True", Do("Discard RedSun1"));
			string output = Do(gesture);

			Assert.Contains(expected, output);
			Assert.Contains("Nightmare1", Do("GetDiscardPile"));
		}

		[Fact]
		public void DeckDiscardSendsLocationsToTheDiscardPileAndTheOthersBackIntoTheDeck()
		{
			Save(HAND, Ids("Nightmare1", "GreenSun1", "Nightmare2", "BrownDoor1", "GreenSun2", "GreenSun3", "GreenSun4"));
			Start();
			Do("Discard RedSun1");

			string output = Do("KillWithDeck");
			// Quitting writes the match, so LoadGame below sees the deck after the nightmare was
			// resolved.
			Engine.Quit();

			Assert.Contains("OnAddLimboInDeck", output);
			Assert.Contains("OnShowDiscardPile RedSun1 GreenSun1 GreenSun2 GreenSun3 Nightmare1", Do("GetDiscardPile"));
			// GreenSun1, GreenSun2 and GreenSun3 go to the discard pile with Nightmare1, while
			// Nightmare2 and BrownDoor1 go back into the deck, so the saved deck holds both of
			// them: a count of 2.
			Assert.Equal(2, SaveLoadGame.LoadGame().Deck.cardList.Count(c => c.ID == CardId.Nightmare2 || c.ID == CardId.BrownDoor1));
		}

		[Fact]
		public void NightmareDrawnWhileRefillingAfterTheHandIsDiscardedGoesToLimboOnly()
		{
			Save(HAND, Ids("Nightmare1", "GreenSun1", "Nightmare2", "GreenSun2", "GreenSun3", "GreenSun4", "GreenSun5"));
			Start();
			Do("Discard RedSun1");

			string output = Do("KillWithHand");

			Assert.Contains("OnSendCardToLimbo Nightmare2", output);
			Assert.Contains("OnAddLimboInDeck", output);
			// The second nightmare, drawn while the hand is refilled, goes to limbo, not to the
			// discard pile.
			Assert.DoesNotContain("Nightmare2", Do("GetDiscardPile"));
		}

		[Theory]
		[InlineData("UnlockChoice BlueKey1", "OnUnlockFromKey BlueDoor1")]
		[InlineData("UnlockChoice None", "OnSendCardToLimbo BlueDoor1")]
		public void DoorDrawnWithItsKeyIsUnlockedOrDeclined(string gesture, string expected)
		{
			// The hand holds BlueKey1, so drawing BlueDoor1 as the fifth card offers the unlock;
			// either answer is followed by GreenSun1 filling the hand.
			Save(HAND.Take(4), Ids("BlueDoor1", "GreenSun1", "GreenSun2", "GreenSun3"));

			Assert.Contains("OnChooseToUnlock BlueDoor1", Start());
			string output = Do(gesture);

			Assert.Contains(expected, output);
			Assert.Contains("OnDraw GreenSun1", output);
		}

		[Fact]
		public void DoorDrawnWithoutAKeyOfItsColourWaitsInLimboUntilTheHandIsFull()
		{
			Save(HAND.Take(4), Ids("RedDoor1", "GreenSun1"));

			string output = Start();

			Assert.DoesNotContain("OnChooseToUnlock", output);
			Assert.Contains("OnSendCardToLimbo RedDoor1", output);
			// Limbo goes back into the deck only after GreenSun1 has filled the hand, so its event
			// comes later in the output.
			Assert.True(output.IndexOf("OnAddLimboInDeck") > output.IndexOf("OnDraw GreenSun1"));
		}

		[Fact]
		public void EighthDoorWinsRecordsTheStatisticsAndClearsTheSave()
		{
			UserStatistics.ResetStatistics();
			// Writes the reset statistics to the preferences file before the match is played.
			PlayerPrefs.Save();
			// Seven doors are opened beforehand, so unlocking BlueDoor2 with BlueKey1 makes the
			// eighth.
			Save(HAND.Take(4), Ids("BlueDoor2", "GreenSun1"), state =>
			{
				foreach (CardId door in Ids("RedDoor1", "RedDoor2", "BlueDoor1", "GreenDoor1", "GreenDoor2", "BrownDoor1", "BrownDoor2"))
					state.OpenedDoors.Add((DoorCard)Take(state, door));
			});
			Start();

			string output = Do("UnlockChoice BlueKey1");

			Assert.Contains("OnVictory", output);
			Assert.Equal(1, UserStatistics.GetTotalGameWon());
			Assert.Equal(64, UserStatistics.GetBestRemainingCards());
			Engine.Quit();
			Assert.False(SaveLoadGame.HasSavedGame());
		}

		[Fact]
		public void NeedingACardFromAnEmptyDeckLoses()
		{
			UserStatistics.ResetStatistics();
			PlayerPrefs.Save();
			// The four-card hand needs one more card and the deck is cleared, so the match is lost
			// as soon as it starts.
			Save(HAND.Take(4), new CardId[0], state => state.Deck.cardList.Clear());

			Assert.Contains("OnDefeat", Start());
			Engine.Quit();
			Assert.Equal(1, UserStatistics.GetTotalGamePlayed());
			Assert.Equal(0, UserStatistics.GetTotalGameWon());
			Assert.False(SaveLoadGame.HasSavedGame());
		}

		[Fact]
		public void QuitSavesTheMatchAndTheNextStartResumesIt()
		{
			Save(HAND, Ids("GreenSun1"));
			Start();
			Do("Play RedSun1");
			Engine.Quit();

			string output = Start();

			// GreenSun1 takes the place of the played RedSun1 in the second slot of the hand, and
			// RedSun1 is the one card in the labyrinth.
			Assert.Contains("OnResumeGame Flow=InitialState Hand=[BlueKey1 GreenSun1 RedMoon1 BlueMoon1 BlueSun1] Labyrinth=[RedSun1]", output);
		}

		[Fact]
		public void UnwinnableMatchIsDetectedWhenThePreferenceIsOn()
		{
			UserPreferences.SetLostDetection(true);
			// Every green card that is not a door is taken out of the deck.
			Save(HAND, new CardId[0], state => state.Deck.cardList.RemoveAll(c => c.Color == Logic.Color.Green && !(c is DoorCard)));

			string output = Start();
			// The preference is switched off before the assert, so a failing assert does not leave
			// it on for later tests.
			UserPreferences.SetLostDetection(false);

			Assert.Contains("OnGameIsUnwinnable", output);
		}
	}
}
