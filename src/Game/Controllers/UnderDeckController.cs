using System.Collections.Generic;
using Game.GameCommon;
using UnityEngine;

namespace Game.Controllers
{
	
	
	
	/// <summary> Controller for Under Deck Image, which it tells how many cards left in deck. </summary>
	public class UnderDeckController : MonoBehaviour
	{
		
		private const float							MAX_DECK_SIZE = 76; //This is set to 76 because 0.8 * 76 = 60.8. Below this value, we need the first child in the deck to be deleted ( Child index - 4 ).
		private Transform[]							DeckParts;
		
		

		//Collect the deck parts and register to the under deck update event.
		private void Awake()
		{
			int childCount = transform.childCount;
			// At least five children are required, because index 4 is used.
			DeckParts = new Transform[childCount];
			for (int i = 0; i < childCount; ++i)
			{
				DeckParts[i] = transform.GetChild (i);
			}

			GameEventManager.OnUpdateUnderDeck += OnUpdateUnderDeck;
		}

		//Unregister from the event when element is destroyed.
		private void OnDestroy()
		{
			GameEventManager.OnUpdateUnderDeck -= OnUpdateUnderDeck;
		}
		
		//Update the under deck to indicate how many cards are left in the deck.
		private void OnUpdateUnderDeck(int count)
		{
			float cardCounter = count;
			// Float division, for example 60 / 76 ≈ 0.79, which removes part 0. 45 gives 0.59 and
			// removes parts 0 and 1. 15 gives 0.197 and removes parts 0 to 3.
			float currentDeckAmount = cardCounter / MAX_DECK_SIZE;
			
			List<int> destroyDeckPartIndex = new List<int>();
			// At 5 or fewer cards, the cover at index 4 goes too, regardless of ratio.
			if (cardCounter <= 5)
			{
				// There can be a mismatch between discard and deck count.
				// deck.Count <= 5 we should hide the cover.
				destroyDeckPartIndex.Add(4);
			}

			if (currentDeckAmount < 0.2f)
			{
				destroyDeckPartIndex.Add(3);
			}

			if (currentDeckAmount < 0.4f)
			{
				destroyDeckPartIndex.Add(2);
			}

			if (currentDeckAmount < 0.6f)
			{
				destroyDeckPartIndex.Add(1);
			}

			if (currentDeckAmount < 0.8f)
			{
				destroyDeckPartIndex.Add(0);
			}
			
			if (destroyDeckPartIndex.Count > 0) 
			{
				foreach (int index in destroyDeckPartIndex) 
				{
					// Parts already destroyed compare equal to null, so repeated events skip them.
					// Parts are never restored when the count rises.
					if (DeckParts[index] != null)
					{
						Destroy (DeckParts [index].gameObject);
					}
				}
			}
		}
	}
}
