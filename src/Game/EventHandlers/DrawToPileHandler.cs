/*
 * Animates a card from the deck to a pile rather than a hand slot. The flow matches a hand draw:
 * show the back on the deck, decrement the counts, flip to the front and fly over 0.8 s. The
 * completion callback fires once, from SendNextEvent, partway through the flight rather than at
 * its end.
 */
using Game.GameCommon;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Common.Sound;

namespace Game.EventHandlers
{
	public class DrawToPileHandler : CardEventHandler
	{
		private const float WAIT_TIME = 0.3f;
		private const float ANIMATION_TIME = 0.8f;

		private Transform m_destination;
		private Transform m_cardDrawn;
		private Sprite m_tempSprite;

		private bool m_isLastCard;

		public DrawToPileHandler(Transform cardDrawn, Transform destination, bool isLastcard, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
		{
			m_cardDrawn = cardDrawn;
			m_destination = destination;
			m_isLastCard = isLastcard;
		}

		override public void Execute(EventHandledDelegate eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;
			StartCoroutine(Draw());
		}

		override public void Update()
		{
		}

		private IEnumerator Draw()
		{
			// The front sprite is kept so the flip can restore it.
			m_tempSprite = m_cardDrawn.GetComponent<Image>().sprite;

			// Wait for deck to show back of card
			yield return StartCoroutine(ShowCardBackOnDeck(m_cardDrawn, m_isLastCard, SHOW_CARD_BACK_TIME));

			if (CardHelper.IsNightmare(m_cardDrawn))
			{
				GameEventManager.DispatchIncrementNightmareCount(false);
			}
			GameEventManager.DispatchIncrementDeckCount(false);

			StartCoroutine(SwitchCardSideToFront(m_cardDrawn, m_tempSprite));
			StartCoroutine(SendNextEvent());

			yield return StartCoroutine(MoveCardToDestination(m_cardDrawn, m_destination, ANIMATION_TIME));
		}

		private IEnumerator SendNextEvent()
		{
			float startTime = Time.time;
			// 0.8 × 0.4 / 0.7 ≈ 0.457 s, so the callback fires a little past halfway through the
			// flight.
			while (Time.time - startTime <= (ANIMATION_TIME * 0.4f / 0.7f))
			{
				// Yielding a plain value like 1 waits a single frame, the same as yield return
				// null.
				yield return 1;
			}
			if (EventHandled != null)
			{
				EventHandled();
			}
		}
	}
}
