/*
 * Builds and manages a stack of cards held in cardList, whose end is the top: draws and AddTop
 * work at the end, and AddBottom inserts at index 0. The constructor builds the full set. For the
 * tutorial it then pulls a fixed list of cards out, shuffles the rest and stacks the pulled cards
 * on top so they are drawn in a known order. Other methods count, filter and remove cards by type
 * or color.
 */
using System;
using System.Collections.Generic;
using Game.GameCommon;
using System.Linq;

namespace Logic
{
	// The "Serializable" keyword allows
	// properties to be displayed within the
	// Unity inspector
	[Serializable]
	public class Deck
	{
		/// <summary>
		/// Total of the built deck: 18+17+16+15 colored cards plus 10 nightmares = 76.
		/// </summary>
		public const int MAX_DECK_SIZE = 76;
		
		public List<Card> cardList;

		private const int RED_COUNT = 18;
		private const int BLUE_COUNT = 17;
		private const int GREEN_COUNT = 16;
		private const int BROWN_COUNT = 15;

		private const int DREAM_COUNT = 10;
		private const int DOOR_COUNT = 2;
		private const int KEY_COUNT = 3;
		private const int MOON_COUNT = 4;

		/// <summary>
		/// Parallel arrays: index i pairs a card count with its color, so red gets 18 cards and
		/// brown 15.
		/// </summary>
		public readonly int [] COLORS_COUNT = new int [] {RED_COUNT, BLUE_COUNT, GREEN_COUNT, BROWN_COUNT};
		public readonly Color [] COLORS = new Color [] {Color.Red, Color.Blue, Color.Green, Color.Brown};
		
		
		
		public Deck(bool isTutorial = false) // constructor
		{
			CreateBaseDeck();
			if (isTutorial)
			{
				SetupTutorialDeck();
			}
		}

        // Create a new deck from the other deck
        public Deck(Deck deck)
        {
            // The new list holds the same Card objects as the source, but adding or removing cards
            // in one deck leaves the other's list unchanged.
            cardList = new List<Card>(deck.cardList);
        }

        /************************************
		 * 			   CREATION				*
		 ************************************/
		private void CreateBaseDeck()
		{
			// Card IDs come from Card's static counter in creation order, so the CardId each card
			// gets depends on this loop order and on the counter's value at build time.
			cardList = new List<Card>();
			
			// Deck creation using offsets to assign doors, keys, moons and sun
			for (int colorArrayIterator = 0; colorArrayIterator < COLORS_COUNT.Length; colorArrayIterator++)
			{
				Color currentColor = COLORS[colorArrayIterator];
				// Each color's run is split by position: the first 2 are doors, the next 3 keys,
				// the next 4 moons and the rest suns. For red (18) that gives 9 suns; for brown
				// (15), 6 suns.
				for (int i = 0; i < COLORS_COUNT[colorArrayIterator]; i++)
				{
					if (i < DOOR_COUNT)
					{
						cardList.Add(new DoorCard(DoorEnum.Normal, currentColor));
					}
					else if (i < DOOR_COUNT + KEY_COUNT)
					{
						cardList.Add(new LocationCard(LocationEnum.Key, currentColor));
					}
					else if (i < DOOR_COUNT + KEY_COUNT + MOON_COUNT)
					{
						cardList.Add(new LocationCard(LocationEnum.Moon, currentColor));
					}
					else
					{
						cardList.Add(new LocationCard(LocationEnum.Sun, currentColor));
					}
				}
			}

			for (int i = 0; i < DREAM_COUNT; i++)
			{
				cardList.Add(new DreamCard(DreamEnum.Nightmare));
			}
		}

		private void SetupTutorialDeck()
		{
			// Take the cards to remove from the deck and put them in a list
			var extractList = new List<Card>();

			extractList.Add(RemoveFromDeck(CardId.GreenSun4));
			extractList.Add(RemoveFromDeck(CardId.RedKey1));
			extractList.Add(RemoveFromDeck(CardId.RedSun1));
			extractList.Add(RemoveFromDeck(CardId.RedMoon1));
			extractList.Add(RemoveFromDeck(CardId.BlueSun5));
			extractList.Add(RemoveFromDeck(CardId.RedMoon2));
			extractList.Add(RemoveFromDeck(CardId.Nightmare1));
			extractList.Add(RemoveFromDeck(CardId.BrownSun1));
			extractList.Add(RemoveFromDeck(CardId.BlueSun1));
			extractList.Add(RemoveFromDeck(CardId.GreenSun1));
			extractList.Add(RemoveFromDeck(CardId.RedSun2));
			extractList.Add(RemoveFromDeck(CardId.GreenMoon1));
			extractList.Add(RemoveFromDeck(CardId.GreenKey1));
			extractList.Add(RemoveFromDeck(CardId.BrownDoor2));
			extractList.Add(RemoveFromDeck(CardId.RedSun3));
			extractList.Add(RemoveFromDeck(CardId.RedSun4));
			extractList.Add(RemoveFromDeck(CardId.Nightmare2));
			extractList.Add(RemoveFromDeck(CardId.BlueDoor2));
			extractList.Add(RemoveFromDeck(CardId.GreenMoon2));
			extractList.Add(RemoveFromDeck(CardId.Nightmare3));
			extractList.Add(RemoveFromDeck(CardId.BlueSun2));
			extractList.Add(RemoveFromDeck(CardId.BrownSun2));
			extractList.Add(RemoveFromDeck(CardId.Nightmare4));
			extractList.Add(RemoveFromDeck(CardId.BrownSun3));
			extractList.Add(RemoveFromDeck(CardId.GreenMoon3));
			extractList.Add(RemoveFromDeck(CardId.GreenDoor1));
			extractList.Add(RemoveFromDeck(CardId.RedSun5));
			extractList.Add(RemoveFromDeck(CardId.BlueSun3));
			extractList.Add(RemoveFromDeck(CardId.BlueMoon1));
			extractList.Add(RemoveFromDeck(CardId.RedDoor2));
			extractList.Add(RemoveFromDeck(CardId.GreenKey2));
			extractList.Add(RemoveFromDeck(CardId.Nightmare5));
			extractList.Add(RemoveFromDeck(CardId.BlueSun4));
			extractList.Add(RemoveFromDeck(CardId.RedMoon3));
			extractList.Add(RemoveFromDeck(CardId.GreenSun2));
			extractList.Add(RemoveFromDeck(CardId.GreenSun3));
			extractList.Add(RemoveFromDeck(CardId.BrownMoon1));
			extractList.Add(RemoveFromDeck(CardId.GreenKey3));
			extractList.Add(RemoveFromDeck(CardId.BrownSun4));
			extractList.Add(RemoveFromDeck(CardId.RedSun6));
			extractList.Add(RemoveFromDeck(CardId.RedMoon4));
			extractList.Add(RemoveFromDeck(CardId.RedSun7));
			extractList.Add(RemoveFromDeck(CardId.BlueKey1));
			extractList.Add(RemoveFromDeck(CardId.BrownMoon2));

			// Only the remaining cards are shuffled. The extracted cards are then appended on top
			// in list order, so DrawTop yields them last to first, starting with BrownMoon2, then
			// BlueKey1.
			Shuffle();
			cardList.AddRange(extractList);
			extractList.Clear();
		}

		private Card RemoveFromDeck(CardId id)
		{
					
			// Single throws if no card, or more than one card, has this ID.
			var result = cardList.Single(x => x.ID == id);
			cardList.Remove(result);
			return result;
		}
		
		public void Shuffle()
		{
            System.Random random = new System.Random();
            int n = this.cardList.Count;
            while (n > 1)
            {
                // Fisher–Yates: swaps a random card from the unshuffled front part into position
                // n-1, shrinking that part by one each pass; lists of 0 or 1 cards stay as they
                // are.
                int k = random.Next(n);
                n--;
                Card temp = this.cardList[k];
                this.cardList[k] = this.cardList[n];
                this.cardList[n] = temp;
            }
        }

        /************************************
		 * 			    CHECK				*
		 ************************************/
		public bool IsEmpty()
		{
			return (cardList.Count == 0);
		}

		public int Count()
		{
			return cardList.Count;
		}

		public int CountNightmares()
		{
			return cardList.FindAll(x => x is DreamCard).Count;
		}

		/************************************
		 * 				ADD					*
		 ************************************/
		public void AddTop (Card card)
		{
			cardList.Add(card);
		}
		
		public void AddBottom (Card card)
		{
			cardList.Insert(0,card);
		}

		/************************************
		 * 				DRAW				*
		 ************************************/
		public Card DrawTop ()
		{
			// The top is the last element; on an empty deck this indexer throws.
			Card card = cardList[cardList.Count-1];
			cardList.RemoveAt(cardList.Count-1);
			return card;
		}
			
		public List<Card> DrawTop5Cards()
		{
			List<Card> firstFiveCards = new List<Card>(5);
			for (int i = 0; i < 5; i++)
			{
				// The returned list starts with the top card; the deck must hold at least 5 cards.
				firstFiveCards.Add(DrawTop());
			}

			return firstFiveCards;
		}

		public List<Card> DrawRemainingCards()
		{
			var remainingCards = new List<Card>();
			while (!IsEmpty())
			{
				remainingCards.Add(DrawTop());
			}
			return remainingCards;
		}

		/************************************
		 * 				GET					*
		 ************************************/

		public List<Card> GetCardsOfType(Type type, LocationEnum location = LocationEnum.None)
		{
			if (location == LocationEnum.None)
			{
                // Matches the exact runtime type, so a subclass does not count as its base type.
                return cardList.FindAll(x => x.GetType() == type);
			}
			
			return cardList.FindAll(x => x.GetType() == type && (x as LocationCard).Location == location);
		}

		public DoorCard PopDoor(Color doorColor)
		{
			// Takes the first door of that color counted from the bottom; if none is left,
			// FindIndex gives -1 and the indexer throws.
			int index = cardList.FindIndex(x => x is DoorCard && x.Color == doorColor);
			DoorCard doorCard = cardList[index] as DoorCard;
			cardList.RemoveAt(index);

			return doorCard;
		}
	}
}
