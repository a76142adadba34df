/*
 * Shared card animations for event handlers. The helpers tint a card back to white, fly a card
 * onto the deck and destroy it, swap its sprite to the back once it has turned, and wait for a
 * share of a draw animation. Subclasses chain these inside their own coroutines.
 */
using Common;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Game.EventHandlers
{
	public abstract class CardEventHandler : EventHandler
	{
		public CardEventHandler(StartCoroutineDelegate startCoroutine) : base(startCoroutine)
		{
		}

		protected IEnumerator SetColorBackToWhite(Transform card, float animTime)
		{
			// The tint blends from the current color to white. The final SetColor guarantees
			// exactly white even if the last frame fell short of t=1.
			CanvasRenderer canvasRenderer = card.GetComponent<CanvasRenderer>();

			Color startColor = canvasRenderer.GetColor();

			float startTime = Time.time;
			while (Time.time - startTime <= animTime)
			{
				float timeValue = (Time.time - startTime) / animTime;

				canvasRenderer.SetColor(Color.Lerp(startColor, Color.white, timeValue));
				yield return null;
			}
			canvasRenderer.SetColor(Color.white);
		}

		protected IEnumerator MoveCardOnDeck(Transform card, Transform deck, float animTime)
		{
			// The sound is scheduled 0.65 s ahead, before the flight begins.
			Common.Sound.SoundManager.Instance.PlayDelayed(Common.Sound.SoundId.CardOnDeck, 0.65f);
			// Moves the card into the deck's parent so it animates in the same space as the deck.
			card.SetParent(deck.parent);

			Vector3 startPosition = card.position;
			Vector3 startRotation = card.eulerAngles;
			// A 180° turn about y shows the card from behind; SwitchCardSideToBack watches this
			// rotation.
			Vector3 endRotation = new Vector3(0.0f, 180.0f, 0.0f);

			RectTransform startRect = card.GetComponent<RectTransform>();
			RectTransform endRect = deck.GetComponent<RectTransform>();
			Vector2 startSize = card.GetComponent<RectTransform>().rect.size;

			float startTime = Time.time;
			while (Time.time - startTime <= animTime)
			{
				float timeValue = (Time.time - startTime) / animTime;

				card.position = Vector3.Lerp(startPosition, deck.position, timeValue);
				card.eulerAngles = Vector3.Lerp(startRotation, endRotation, timeValue);
				startRect.sizeDelta = Vector2.Lerp(startSize, endRect.sizeDelta, timeValue);
				yield return null;
			}
			card.position = deck.position;
			startRect.sizeDelta = endRect.rect.size;

			card.SetParent(deck);
			// A clear deck image is made visible once a card lands on it.
			if (deck.GetComponent<Image>().color == Color.clear)
			{
				deck.GetComponent<Image>().color = Color.white;
			}
			// The card object is removed; from here the deck image alone represents it.
			Object.Destroy(card.gameObject);
		}

		protected IEnumerator SwitchCardSideToBack(Transform card)
		{
			// Waits until the quaternion's y component passes ROTATION_MAGIC_VALUE, meaning the
			// card has turned far enough to show its back.
			while (card != null && card.rotation.y <= ROTATION_MAGIC_VALUE)
			{
				yield return null;
			}

			card.GetComponent<Image>().sprite = ResourcesManager.Instance.GetSpriteByName("CardBackReversed");
		}

		// Fire next event after 'nextDrawRatio' has passed (to approximately match the draw animation).
		protected IEnumerator FireNextDraw(float drawTime, float nextDrawRatio)
		{
			// For example, a drawTime of 0.7 and a ratio of 0.75 wait about 0.525 s.
			float startTime = Time.time;
			while (Time.time - startTime <= drawTime * nextDrawRatio)
			{
				yield return null;
			}
		}
	}
}
