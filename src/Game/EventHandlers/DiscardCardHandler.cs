/*
 * Moves one card to the discard pile over 0.5 s, then calls the completion callback.
 */
using UnityEngine;
using System.Collections;

namespace Game.EventHandlers
{
	public class DiscardCardHandler : CardEventHandler
	{
		private const float ANIMATION_TIME = 0.5f;

		private Transform m_card;
		private Transform m_discard;

		public DiscardCardHandler(Transform card, Transform discard, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
		{
			m_card = card;
			m_discard = discard;
		}

		override public void Execute(EventHandledDelegate eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;
			StartCoroutine(DiscardCard());
		}

		override public void Update()
		{
		}

		private IEnumerator DiscardCard()
		{
			// Blocks until the move finishes, so the callback fires only after the card has
			// arrived.
			yield return StartCoroutine(MoveCardToDestination(m_card, m_discard, ANIMATION_TIME));
			if (EventHandled != null)
			{
				EventHandled();
			}
		}
	}
}
