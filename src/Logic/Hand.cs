using System;
using System.Collections.Generic;
using System.Linq;
using Game.GameCommon;

namespace Logic
{
	/// <summary>
	/// The player's five slots; a blank card (ID None) marks an empty slot. A door or a nightmare
	/// drawn into a slot makes the hand invalid until it is resolved.
	/// </summary>
	[Serializable]
	public class Hand
	{
		private const int HAND_SIZE = 5;

		public Card[] cardArray;

		public Hand()
		{
			cardArray = new Card[HAND_SIZE];
			for (int i = 0; i < HAND_SIZE; i++)
			{
				cardArray[i] = new Card();
			}
		}

		/************************************
		 * 			    CHECK				*
		 ************************************/
		public bool IsValid()
		{
			return GetInvalidCard() == null;
		}

		public bool IsFull()
		{
			return Array.TrueForAll(cardArray, x => !x.IsBlank());
		}

		public bool HasKey()
		{
			return Array.Exists(cardArray, x => x is LocationCard && (x as LocationCard).IsKey());
		}

		public bool HasKeyOfColor(Color color)
		{
			return Array.Exists(cardArray, x => x is LocationCard && (x as LocationCard).IsKey() && x.Color == color);
		}

		public bool HasDoor()
		{
			return GetDoor() != null;
		}

		public bool HasNightmare()
		{
			return Array.Exists(cardArray, x => x is DreamCard);
		}

		/************************************
		 * 			  ADD / REMOVE			*
		 ************************************/
		// The card takes the first empty slot; a full hand takes nothing.
		public void AddCardInHand(Card card)
		{
			int index = Array.FindIndex(cardArray, x => x.IsBlank());
			if (index >= 0)
				cardArray[index] = card;
		}

		public void RemoveCard(Card card)
		{
			int index = Array.IndexOf(cardArray, card);
			if (index >= 0)
				cardArray[index] = new Card();
		}

		public Card PopCardAt(int index)
		{
			Card card = cardArray[index];
			cardArray[index] = new Card();
			return card;
		}

		// Removes and returns the first door or nightmare, or null when the hand is valid.
		public Card PopInvalidCard()
		{
			Card card = GetInvalidCard();
			if (card != null)
				RemoveCard(card);
			return card;
		}

		/************************************
		 * 				GET					*
		 ************************************/
		public Card GetCardAt(int index)
		{
			return cardArray[index];
		}

		// -1 when no card of the hand has this ID.
		public int GetCardIndex(CardId id)
		{
			return Array.FindIndex(cardArray, x => x.ID == id);
		}

		public Card GetInvalidCard()
		{
			return Array.Find(cardArray, x => x is DoorCard || x is DreamCard);
		}

		public DoorCard GetDoor()
		{
			return Array.Find(cardArray, x => x is DoorCard) as DoorCard;
		}

		// The cards held, empty slots left out.
		public IEnumerable<Card> GetCards()
		{
			return cardArray.Where(x => !x.IsBlank());
		}

		public IEnumerable<CardId> GetCardIds()
		{
			return GetCards().Select(x => x.ID);
		}
	}
}
