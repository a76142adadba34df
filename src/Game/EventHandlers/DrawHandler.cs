/*
 * Animates a card from the deck into a hand slot. The card's front sprite is saved, and the deck
 * first shows the card's back. The deck count, and the nightmare count if it applies, are then
 * decremented. The card flips to its front while flying to the slot. At 75% of the 0.7 s flight
 * the card is parented to the slot and the completion flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Common.Sound;

namespace Game.EventHandlers
{
	public class DrawHandler : CardEventHandler
	{
		private const float DRAW_ANIMATION_TIME = 0.7f;
		/// <summary>
		/// 0.7 × 0.75 = 0.525 s after the flight starts, the next event may begin.
		/// </summary>
		private const float FIRE_NEXT_EVENT_RATIO = 0.75f;

		private Transform m_slot;
		private Transform m_cardDrawn;
		private Sprite m_cardSpriteHolder;

		private bool m_isLastCard;
		private bool m_fireNextEvent;

		public DrawHandler(Transform cardDrawn, Transform slot, bool isLastCard, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
		{
			m_cardDrawn = cardDrawn;
			m_slot = slot;
			m_isLastCard = isLastCard;
		}

		override public void Execute(EventHandledDelegate eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;
			StartCoroutine(Draw());
		}

		override public void Update()
		{
			// Once the flag is set, the callback is called on every following frame for as long as
			// it is assigned.
			if (m_fireNextEvent && EventHandled != null)
			{
				EventHandled();
			}
		}

		private IEnumerator Draw()
		{
			// The front sprite is saved before the deck shows the back, so the flip to the front
			// can restore it.
			m_cardSpriteHolder = m_cardDrawn.GetComponent<Image>().sprite;

			// Wait for deck to show back of card
			yield return StartCoroutine(ShowCardBackOnDeck(m_cardDrawn, m_isLastCard, SHOW_CARD_BACK_TIME));

			// Notify listeners for count
			Game.GameCommon.GameEventManager.DispatchIncrementDeckCount(false);

			if (Game.GameCommon.CardHelper.IsNightmare(m_cardDrawn))
			{
				Game.GameCommon.GameEventManager.DispatchIncrementNightmareCount(false);
			}

			// The flip and the timer run alongside the flight rather than before it.
			StartCoroutine(SwitchCardSideToFront(m_cardDrawn, m_cardSpriteHolder));
			StartCoroutine(FireNextEvent(m_cardDrawn, m_slot));

			SoundManager.Instance.PlaySound(SoundId.CardDraw);
			yield return StartCoroutine(MoveCardToDestination(m_cardDrawn, m_slot, DRAW_ANIMATION_TIME, m_slot.parent.parent));
		}

		private IEnumerator FireNextEvent(Transform card, Transform slot)
		{
			float startTime = Time.time;
			while (Time.time - startTime <= (DRAW_ANIMATION_TIME * FIRE_NEXT_EVENT_RATIO))
			{
				yield return null;
			}
			card.SetParent(slot);

			m_fireNextEvent = true;
		}
	}
}
