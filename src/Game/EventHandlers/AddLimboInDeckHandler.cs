/*
 * Returns the newest card in the limbo area to the deck. After a 0.1 s pause, the card is pulled
 * out of its slot, flipped to its back and flown onto the deck. The deck count, and the nightmare
 * count if the card is a nightmare, are then incremented. Finally the completion callback runs.
 */
using Game.GameCommon;
using UnityEngine;
using System.Collections;

namespace Game.EventHandlers
{
	public class AddLimboInDeckHandler : CardEventHandler
	{
		private const float WAIT_TIME = 0.1f;
		private const float ANIMATION_TIME = 0.7f;

		private Transform m_limbo;
		private Transform m_deck;

		public AddLimboInDeckHandler(Transform limbo, Transform deck, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
		{
			m_limbo = limbo;
			m_deck = deck;
		}

		override public void Execute(EventHandledDelegate eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;
			StartCoroutine(AddLimboInDeck());
		}

		override public void Update()
		{
		}

		private IEnumerator AddLimboInDeck()
		{
			yield return StartCoroutine(Wait());
			yield return StartCoroutine(MoveLimboInDeck());
			if (EventHandled != null)
			{
				EventHandled();
			}
		}

		private IEnumerator Wait()
		{
			float startTime = Time.time;
			while (Time.time - startTime <= WAIT_TIME)
			{
				yield return null;
			}
		}

		private IEnumerator MoveLimboInDeck()
		{
			// Takes the last slot, which must hold a card as its first child.
			Transform slot = m_limbo.GetChild(m_limbo.childCount - 1);
			Transform card = slot.GetChild(0);
			// The card is reparented before its slot is destroyed, so it survives the destruction.
			card.SetParent(m_limbo);
			Object.Destroy(slot.gameObject);

			// Runs alongside the flight; it swaps the sprite once the card has turned far enough.
			StartCoroutine(SwitchCardSideToBack(card));
			yield return StartCoroutine(MoveCardOnDeck(card, m_deck, ANIMATION_TIME));

			// Notify listeners for count.
			GameEventManager.DispatchIncrementDeckCount(true);

			if (CardHelper.IsNightmare(card))
			{
				GameEventManager.DispatchIncrementNightmareCount(true);
			}
		}
	}
}
