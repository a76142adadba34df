/*
 * Checks the match rules directly on a GameState built outside the scene, with no frames or
 * gestures involved. State resets card ids, creates a fresh state and moves the named cards from
 * its deck into the hand through Scene.Take, so each test starts from a full deck minus that hand.
 * The tests then drive hand validity, labyrinth placement, door unlocking by runs of three and the
 * winnability check, and assert what each rule requires.
 */
using System.Linq;
using Game.GameCommon;
using Logic;
using Xunit;
using static Tests.Scene;

namespace Tests
{
	/// <summary>
	/// The rules the match rests on, on GameState and Hand.
	/// </summary>
	public class RuleTests
	{
		/// <summary>
		/// Take uses Single, so a name missing from the deck, or one held twice, throws instead of
		/// quietly building a different hand.
		/// </summary>
		static GameState State(params string[] hand)
		{
			Card.ResetIds();
			var state = new GameState();
			foreach (CardId id in Ids(hand))
				state.Hand.AddCardInHand(Take(state, id));
			return state;
		}

		[Fact]
		public void HandIsInvalidWhileItHoldsADoorOrANightmare()
		{
			GameState state = State("RedSun1", "RedDoor1", "Nightmare1", "BlueSun1");

			Assert.False(state.Hand.IsValid());
			// Four cards, two of them invalid, do not count as a full hand.
			Assert.False(state.Hand.IsFull());
			// Invalid cards come out in the order they were added, door before nightmare, and the
			// hand is valid once both are gone.
			Assert.Equal(CardId.RedDoor1, state.Hand.PopInvalidCard().ID);
			Assert.Equal(CardId.Nightmare1, state.Hand.PopInvalidCard().ID);
			Assert.True(state.Hand.IsValid());
		}

		[Fact]
		public void LocationOfTheSameSymbolAsTheLastOneIsNotPlayed()
		{
			GameState state = State("RedSun1", "BlueSun1", "BlueMoon1");

			state.PlayCard(CardId.RedSun1);
			// BlueSun1 follows a Sun, so it is refused and stays in the hand; BlueMoon1 changes
			// symbol and is accepted.
			state.PlayCard(CardId.BlueSun1);

			Assert.Single(state.Labyrinth);
			Assert.NotEqual(-1, state.Hand.GetCardIndex(CardId.BlueSun1));
			state.PlayCard(CardId.BlueMoon1);
			Assert.Equal(2, state.Labyrinth.Count);
		}

		[Fact]
		public void EveryThirdCardOfAColourInAnUnbrokenRunOpensADoorWhileOneOfItsTwoIsLeft()
		{
			GameState state = State();
			bool[] opens = Ids("RedSun1", "RedMoon1", "BlueSun1", "RedSun2", "RedMoon2", "RedSun3", "RedMoon3", "RedSun4", "RedMoon4").Select(id =>
			{
				state.Labyrinth.Add((LocationCard)Take(state, id));
				return state.LabyrinthHasThirdCardInARow();
			}).ToArray();

			// Trace: BlueSun1 breaks the red run, so RedSun2, RedMoon2, RedSun3 make three reds
			// (index 5), RedMoon3 and RedSun4 do not, and RedMoon4 completes the next three (index
			// 8).
			Assert.Equal(new[] { false, false, false, false, false, true, false, false, true }, opens);
			// The two opening runs allow exactly two unlocks, and the third check fails.
			Assert.True(state.CanUnlockDoorByLabyrinth());
			state.UnlockDoorByLabyrinth();
			Assert.True(state.CanUnlockDoorByLabyrinth());
			state.UnlockDoorByLabyrinth();
			Assert.False(state.CanUnlockDoorByLabyrinth());
		}

		[Fact]
		public void MatchIsUnwinnableOnceADoorCanNoLongerBePaidFor()
		{
			GameState state = State("RedSun1", "RedMoon1", "BlueSun1", "BlueMoon1", "BrownSun1");
			Assert.True(state.IsGameStillWinnable());

			state.Deck.cardList.RemoveAll(c => c.Color == Color.Brown && c is LocationCard && !((LocationCard)c).IsSun());
			Assert.False(state.IsGameStillWinnable());

			// A brown key still in the deck pays for one brown door.
			state.Deck.cardList.RemoveAll(c => c.ID == CardId.BrownDoor2);
			// BrownDoor2 is removed first, so the added key has a single brown door left to pay
			// for.
			state.Deck.AddTop(new LocationCard(LocationEnum.Key, Color.Brown));
			Assert.True(state.IsGameStillWinnable());

			// A labyrinth of one colour whose run of three opened the other brown door pays for
			// nothing more.
			state = State("RedSun1", "RedMoon1", "BlueSun1", "BlueMoon1", "BrownSun1");
			state.Deck.cardList.RemoveAll(c => c.Color == Color.Brown && !(c is LocationCard && ((LocationCard)c).IsSun()) && c.ID != CardId.BrownDoor2);
			// Moon, Sun, Moon alternates symbols as placement requires and gives three browns in a
			// row.
			foreach (LocationEnum symbol in new[] { LocationEnum.Moon, LocationEnum.Sun, LocationEnum.Moon })
				state.Labyrinth.Add(new LocationCard(symbol, Color.Brown));
			Assert.False(state.IsGameStillWinnable());
		}
	}
}
