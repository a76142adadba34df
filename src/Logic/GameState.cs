/*
 * Holds one game's card zones (deck, hand, discard pile, limbo, labyrinth, opened doors and
 * prophecy) and moves cards among them, returning the moved cards or their IDs. Checks such as
 * LabyrinthHasThirdCardInARow only read state; the matching action, such as UnlockDoorByLabyrinth,
 * is a separate call. Limbo holds cards set aside until they are put back on top of or under the
 * deck. IsGameStillWinnable estimates whether every door left in the deck can still be opened.
 */
using System;
using System.Collections.Generic;
using Common;
using Game.GameCommon;
using UnityEngine;

namespace Logic
{
	[Serializable]
	public class GameState
	{
		FlowState m_flowState;
		int m_tutoFlowState;

		// assigned in the constructor of game state
		Deck m_deck;
		Hand m_hand;
		List<Card> m_discardPile;
		List<Card> m_limbo;
		List<LocationCard> m_labyrinth;
		List<DoorCard> m_doors;
		List<Card> m_prophecy;
		
		public GameState(bool isTutorial = false)
		{
			Flow = FlowState.UnknownState;
			// The tutorial step counter starts at 1; IncrementTutorialFlow raises it and copies it
			// to GameSettings.
			TutoFlow = 1;
			this.Deck = new Deck(isTutorial);
			this.Hand = new Hand();
			DiscardPile = new List<Card>();
			Limbo = new List<Card>();
			Labyrinth = new List<LocationCard>();
			OpenedDoors = new List<DoorCard>();
			Prophecy = new List<Card>();
		}

		public FlowState Flow
		{
			get { return m_flowState; }
			private set { m_flowState = value; }
		}

		public int TutoFlow
		{
			get { return m_tutoFlowState; }
			private set { m_tutoFlowState = value; }
		}

		public Deck Deck
		{
			get { return m_deck; }
            private set { m_deck = value; }
		}

		public Hand Hand
		{
			get { return m_hand; }
            private set { m_hand = value; }
		}

		public List<Card> DiscardPile
		{
			get { return m_discardPile; }
            private set { m_discardPile = value; }
		}

		public List<Card> Limbo
		{
			get { return m_limbo; }
			private set { m_limbo = value; }
		}

		public List<LocationCard> Labyrinth
		{
			get { return m_labyrinth; }
            private set { m_labyrinth = value; }
		}
		
		public List<DoorCard> OpenedDoors
		{
			get { return m_doors; }
			private set { m_doors = value; }
		}
		
		public List<Card> Prophecy
		{
			get { return m_prophecy; }
			private set { m_prophecy = value; }
		}

		/************************************
		 * 			 CARD METHODS			*
		 ************************************/
		// Place card in hand then put invalid ones in limbo
		public List<CardId> InitialDraw()
		{
			// Repeats until the hand is both full and valid: it refills from the deck, then moves
			// each card Hand reports as invalid to limbo, and the next pass refills those slots.
			while (!Hand.IsValid() || !Hand.IsFull())
			{
				while (!Hand.IsFull())
				{
					Hand.AddCardInHand(Deck.DrawTop());
				}

				while (!Hand.IsValid())
				{
					Limbo.Add (Hand.PopInvalidCard());
				}
			}

			if (!IsLimboEmpty())
			{
				// Cards set aside go back on top of the deck, and the deck is reshuffled.
				AddLimboInDeck();
				Deck.Shuffle();
			}

            List<CardId> cardsIdList = new List<CardId>();
            foreach (Card card in Hand.cardArray)
            {
                cardsIdList.Add(card.ID);
            }

            return cardsIdList;
		}

		public int AddLimboInDeck()
		{
			int cardCount = 0;
			foreach (Card card in Limbo)
			{
				Deck.AddTop(card);
				cardCount++;
			}
			Limbo.Clear();
			return cardCount;
		}

		public int PutLimboUnderDeck()
		{
			int cardCount = 0;
            foreach (Card card in Limbo)
			{
				cardCount++;
				Deck.AddBottom(card);
			}
			Limbo.Clear();
			return cardCount;
		}

		public bool IsLimboEmpty()
		{
			return (Limbo.Count == 0);
		}

		public Card PlayCard(CardId id)
		{
			return PlayCardAt(Hand.GetCardIndex(id));
		}

		public Card PlayCardAt(int number)
		{
			LocationCard currentCard = Hand.GetCardAt(number) as LocationCard;

			// A card cannot follow one with the same location. A refused card stays in hand and is
			// still returned, so the return value alone does not show a refusal.
			if (Labyrinth.Count > 0 && currentCard.Location == Labyrinth[Labyrinth.Count-1].Location)
			{
				Debug.Log (string.Format("You cannot play a {0} on a {1}", currentCard, Labyrinth[Labyrinth.Count-1]));
			}
			else
			{
				Hand.RemoveCard(currentCard);
				Labyrinth.Add(currentCard);
			}

			return currentCard;
		}
		
		public Card DrawCard()
		{
			Card drawnCard = Deck.DrawTop();
			Hand.AddCardInHand(drawnCard);
			return drawnCard;
		}
		
		public List<Card> DiscardCardsFromTopOfDeck(int quantity)
		{
			List<Card> cardsToDiscard = new List<Card>();
			
			for (int i = 0; i < quantity; i++)
			{
				Card card = Deck.DrawTop();
				cardsToDiscard.Add(card);
				// Location cards go to the discard pile and any other card goes to limbo. The
				// returned list holds every drawn card in draw order.
				if (card is LocationCard)
					DiscardPile.Add(card);
				else
					Limbo.Add(card);
			}
			return cardsToDiscard;
		}

		public List<CardId> DiscardHand()
		{
            List<CardId> cardIds = new List<CardId>();
            for (var i = 0; i < 5; i++ )
			{
				// Visits slots 0 to 4, skips blank slots, and returns the IDs of the discarded
				// cards.
				if (!Hand.GetCardAt(i).IsBlank())
				{
                    cardIds.Add(Hand.GetCardAt(i).ID);
					DiscardPile.Add(Hand.PopCardAt(i));
                }
			}

			return cardIds;
		}

		public Card DiscardKey(int number)
		{
			// Returned unchanged when the slot holds no key, so IsBlank() on the result shows that
			// nothing was discarded.
			var cardToDiscard = new Card();

			if (Hand.GetCardAt(number) is LocationCard)
			{
				if ((Hand.GetCardAt(number) as LocationCard).IsKey())
				{
					cardToDiscard = Hand.GetCardAt(number);
					DiscardPile.Add(Hand.PopCardAt(number));
				}
				else
				{
					Debug.Log(string.Format("Card {0} is not a key.", Hand.cardArray[number]));
				}
			}

			return cardToDiscard;
		}

		public Card DiscardCard(CardId id)
		{
			return DiscardCardAt(Hand.GetCardIndex(id));
		}

		public Card DiscardCardAt(int number)
		{
			LocationCard card = Hand.PopCardAt(number) as LocationCard;
			DiscardPile.Add(card);
			// Discarding a key switches the flow to the prophecy state.
			if (card.IsKey())
				Flow = FlowState.ProphecyState;
			return card;
		}

		public void DiscardDoor(CardId id)
		{
			DoorCard door = OpenedDoors.Find(x => x.ID == id);
			OpenedDoors.Remove(door);
			Limbo.Add(door);
		}
		
		public DoorCard RemoveDoorFromHand()
		{	
			DoorCard doorCard = Hand.GetDoor();
			// Only the door is returned; the popped card is not placed into any pile here.
			Hand.PopInvalidCard();
			return doorCard;
		}

        public Card RemoveInvalidCardFromHand()
        {  
            var card = Hand.PopInvalidCard();
            DiscardPile.Add(card);
            return card;
        }

		/************************************
		 * 				LABYRINTH			*
		 ************************************/
		// Check if the last 3 cards of a given color are on top of the pile
		public bool LabyrinthHasThirdCardInARow()
		{
			bool hasThirdCardOfColor = false;
			// Counts the run of same-colored cards at the end of the labyrinth and returns true
			// when its length is a multiple of 3. For example, R,B,B,B gives 3 and true, four
			// blues give false, and six give true. The labyrinth must not be empty.
			int lastIndex = Labyrinth.Count - 1;
			int colorCount = 0;
			Color lastColor = Labyrinth[lastIndex].Color;

			for (int i = lastIndex; i >= 0; i--)
			{
				if (Labyrinth[i].Color == lastColor)
				{
					colorCount++;
					hasThirdCardOfColor = colorCount % 3 == 0;
				}
				else
				{
					break;
				}
			}

			return hasThirdCardOfColor;
		}

		public bool CanUnlockDoorByLabyrinth()
		{
			Color lastColor = Labyrinth[Labyrinth.Count - 1].Color;
			int colorCount = 0;
			foreach (DoorCard door in OpenedDoors)
			{
				if (door.Color == lastColor)
				{
					colorCount++;
				}
			}

			// True while at most one door of the last labyrinth color is already open; the deck
			// starts with two doors per color.
			return colorCount <= 1;
		}

		public Card UnlockDoorByLabyrinth()
		{
			Color lastColor = Labyrinth[Labyrinth.Count - 1].Color;
			// Throws if the deck has no door of this color left.
			DoorCard doorCard = Deck.PopDoor(lastColor);

			OpenedDoors.Add(doorCard);
			return doorCard;
		}

		/************************************
		 * 				DOORS				*
		 ************************************/
		public bool CanUnlockDoorByKey()
		{
            DoorCard door = Hand.GetDoor();
			return Hand.HasKeyOfColor(door.Color);
		}

		public List<CardId> UnlockDoorByKey(CardId cardId)
		{
			var door = Hand.GetDoor();
			var key = Hand.GetCardAt(Hand.GetCardIndex(cardId)) as LocationCard;

			Hand.RemoveCard(door);
			OpenedDoors.Add(door);

			Hand.RemoveCard(key);
			DiscardPile.Add(key);

			// The list holds the door ID first, then the key ID.
			var cardsIdList = new List<CardId>();
			cardsIdList.Add(door.ID);
			cardsIdList.Add(key.ID);
			return cardsIdList;
		}

		/************************************
		 * 				PROPHECY			*
		 ************************************/
		public int NightmareInProphecyCount()
		{
			int ret = 0;

			foreach (Card c in Prophecy)
			{
				if (c is DreamCard)
				{
					ret++;
				}
			}

			return ret;
		}

		public void SetFlow(FlowState flow)
		{
			Flow = flow;
		}

		// Tuto Flow
		public void IncrementTutorialFlow()
		{
			TutoFlow++;
			GameSettings.Instance.TutorialFlowProgress = TutoFlow;
		}

		public bool IsGameStillWinnable()
		{
			// The pools start with the deck's doors, keys, moons and suns; the hand's location
			// cards are added to the matching pools.
			var doors = Deck.GetCardsOfType(typeof(DoorCard));
			var keys = Deck.GetCardsOfType(typeof(LocationCard), LocationEnum.Key);
			var moons = Deck.GetCardsOfType(typeof(LocationCard), LocationEnum.Moon);
			var suns = Deck.GetCardsOfType(typeof(LocationCard), LocationEnum.Sun);  

			foreach (var card in Hand.GetCards())
			{
				LocationCard locationCard = card as LocationCard;
				if (locationCard.IsKey())
				{
					keys.Add(card);
				} else if (locationCard.IsMoon())
				{
					moons.Add(card);
				}else if (locationCard.IsSun())
				{
					suns.Add(card);
				}
			}

			// Each door first pairs with one key of the same color, and both leave the pools;
			// iterating over a copy allows removing from doors inside the loop.
			var doorsToMatch = new List<Card>(doors);
			foreach (var door in doorsToMatch)
			{
				foreach (var key in keys)
				{
					if(door.Color == key.Color)
					{
						doors.Remove(door);
						keys.Remove(key);
						break;
					}
				}
			}

			var doorsCopy = new List<Card>(doors);
			if (Labyrinth.Count > 0)
			{
				int lastIndex = Labyrinth.Count - 1;
				int colorCount = 0;
				Color lastColor = Labyrinth[lastIndex].Color;

				for (int x = lastIndex; x >= 0; x--)
				{
					if (Labyrinth[x].Color == lastColor || colorCount > 6)
					{
						colorCount++;
					}
					else
					{
						break;
					}
				}
				// The trailing run count is reduced mod 3, and that many of the last labyrinth
				// cards join the pools; for example, a run of 5 gives 2.
				colorCount = colorCount % 3;

				for (var n = colorCount; n > 0; n--)
				{
					var cardToDiscard = Labyrinth[lastIndex - n + 1];

					LocationCard locationCard = cardToDiscard as LocationCard;
					if (locationCard.IsKey())
					{
						keys.Add(cardToDiscard);
					} else if (locationCard.IsMoon())
					{
						moons.Add(cardToDiscard);
					}else if (locationCard.IsSun())
					{
						suns.Add(cardToDiscard);
					}
				}
			}

			// For each door left after key pairing, its color must offer at least 3 cards of two
			// or more kinds; otherwise the loop stops, and the remaining doors make the result
			// false.
			foreach (var door in doorsCopy)
			{
				Color colorDoor = door.Color;
				var totalSuns = suns.FindAll(x => x.Color == colorDoor).Count;
				var totalMoons = moons.FindAll(x => x.Color == colorDoor).Count;
				var totalKeys = keys.FindAll(x => x.Color == colorDoor).Count;

				if (totalSuns + totalMoons + totalKeys < 3)
				{
					break;
				}

				int[] sortedTotals = new[] {totalSuns, totalMoons, totalKeys};
				Array.Sort(sortedTotals);
				if (sortedTotals[0] == 0 && sortedTotals[1] == 0)
				{
					break;
				}

				// Consumes three cards. With a key, it takes the key plus two from whichever of
				// suns or moons was larger; without one, it takes one from the larger plus one sun
				// and one moon. For example, 4 suns, 1 moon and no key removes 2 suns and 1 moon.
				if (totalKeys > 0)
				{
					keys.Remove(keys.Find(x => x.Color == colorDoor));

					for (int n = 0; n < 2; n++)
					{
						if (totalSuns >= totalMoons)
						{
							suns.Remove(suns.Find(x => x.Color == colorDoor));
						}
						else
						{
							moons.Remove(moons.Find(x => x.Color == colorDoor));
						}
					}
				}
				else
				{
					if (totalSuns >= totalMoons)
					{
						suns.Remove(suns.Find(x => x.Color == colorDoor));
					}
					else
					{
						moons.Remove(moons.Find(x => x.Color == colorDoor));
					}
					suns.Remove(suns.Find(x => x.Color == colorDoor));
					moons.Remove(moons.Find(x => x.Color == colorDoor));
				}
				doors.Remove(door);
			}

			if (doors.Count > 0)
			{
				foreach (var card in doors)
				{
					Debug.Log(string.Format("{0} cannot be discover anymore... GG mate.", card.ID));
				}
			}

			// True only when every door in the deck was matched by a key or by cards for the
			// labyrinth.
			return doors.Count == 0;
		}
	}
}
