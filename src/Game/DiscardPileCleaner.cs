/*
 * Strips a card dropped on the discard pile down to a static image and keeps only the newest card.
 * Each frame, Update checks the child count. When a second card arrives, the oldest child is
 * destroyed. Once a single card remains, CleanCard removes its interaction components, and the
 * burn effect plays unless that card was already there on the first frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Common.Sound;

namespace Game
{
	public class DiscardPileCleaner : MonoBehaviour
	{
		[SerializeField]
		public Transform burningCircle;

		private bool m_isCardClean;
		private bool m_shouldBurn;
		private bool m_once = true;

		private void Update()
		{
			if (m_once)
			{
				// Runs once, on the first Update: a card already on the pile at that point is
				// cleaned but not burned.
				m_shouldBurn = transform.childCount == 0;
				m_once = false;
			}

			// m_isCardClean keeps CleanCard and the burn from repeating every frame for the same
			// card.
			if (!m_isCardClean && transform.childCount == 1)
			{
				CleanCard();
				m_isCardClean = true;

				if (m_shouldBurn)
				{
					StartCoroutine(BurningAnimation(0.3f));
				}
			}

			if (transform.childCount > 1)
			{
				// Destroy is deferred to the end of the frame, so the single-child branch runs on
				// the next frame for the newcomer.
				Destroy(transform.GetChild(0).gameObject);
				m_isCardClean = false;
				m_shouldBurn = true;
			}
		}

		private void CleanCard()
		{
			Transform card = transform.GetChild(0);

			if (card.GetComponent<HandDraggable>() != null)
			{
				Destroy(card.GetComponent<HandDraggable>());
			}
			if (card.GetComponent<CanvasGroup>() != null)
			{
				Destroy(card.GetComponent<CanvasGroup>());
			}
			if (card.GetComponent<LayoutElement>() != null)
			{
				Destroy(card.GetComponent<LayoutElement>());
			}
			if (card.GetComponent<CardIdentity>() != null)
			{
				Destroy(card.GetComponent<CardIdentity>());
			}
		}

		private IEnumerator BurningAnimation(float animTime)
		{
			SoundManager.Instance.PlaySound(SoundId.CardBurn);
			burningCircle.gameObject.SetActive(true);
			CanvasRenderer canRen = burningCircle.GetComponent<CanvasRenderer>();

			float startTime = Time.time;
			while (Time.time - startTime <= animTime)
			{
				float phaseTimeValue = (Time.time - startTime) / animTime;
				// Parabola -3t²+3t is 0 at t=0 and t=1 and peaks at 0.75 at t=0.5; e.g. t=0.25
				// gives 0.5625, so the circle fades in and back out.
				float alphaValue = -3.0f * Mathf.Pow(phaseTimeValue, 2.0f) + 3.0f * phaseTimeValue;
				canRen.SetAlpha(Mathf.Lerp(0.0f, 1.0f, alphaValue));
				yield return null;
			}
			burningCircle.gameObject.SetActive(false);
		}
	}
}
