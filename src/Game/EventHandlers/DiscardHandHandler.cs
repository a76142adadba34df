/*
 * Moves every card in the hand to the discard pile, one after another, then calls the completion
 * callback. Each hand child is a slot, and only a slot whose first child carries CardIdentity
 * counts as holding a card.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game.EventHandlers
{
	public class DiscardHandHandler : CardEventHandler
	{
		private const float ANIMATION_TIME = 0.5f;

		private Transform m_hand;
		private Transform m_discard;

		public DiscardHandHandler(Transform hand, Transform discard, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
		{
			m_hand = hand;
			m_discard = discard;
		}

		override public void Execute(EventHandledDelegate eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;
			StartCoroutine(DiscardHand());
		}

		override public void Update()
		{
		}

		private IEnumerator DiscardHand()
		{
			// Cards are collected first because moving them reparents them, which would disturb a
			// loop running over the hand's children.
			List<Transform> cards = new List<Transform>();

			foreach (Transform child in m_hand)
			{
				if (child.childCount > 0 && child.GetChild(0).GetComponent<CardIdentity>())
				{
					cards.Add(child.GetChild(0));
				}
			}
			// Reversed so the last slot's card goes first.
			cards.Reverse();

			foreach (Transform card in cards)
			{
				// Each move is awaited, so cards travel one at a time: with n cards, about n × 0.5
				// s.
				yield return StartCoroutine(MoveCardToDestination(card, m_discard, ANIMATION_TIME));
			}

			if (EventHandled != null)
			{
				EventHandled();
			}
		}
	}
}
