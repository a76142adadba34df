using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Common.Menu
{
	/// <summary>
	/// An arrow at an edge of a scroll view, shown while there is more to scroll towards its
	/// direction. While its panel fades in, the arrow stays hidden.
	/// </summary>
	public class ScrollArrowHelper : MonoBehaviour
	{
		private const float FADE_TIME = 0.2f;
		// Scroll positions closer than this to an end count as that end.
		private const float END_MARGIN = 0.01f;

		[SerializeField]
		public ArrowDirection direction = ArrowDirection.None;
		[SerializeField]
		private ScrollRect m_scrollRect;

		private CanvasRenderer m_canvasRenderer;
		private bool m_isFadingIn;
		private bool m_isShown = true;

		private void Update()
		{
			if (!m_isFadingIn)
			{
				UpdateArrow(false);
			}
		}

		public void SetIsFadingIn(bool isFadingIn)
		{
			m_isFadingIn = isFadingIn;
		}

		/// <summary>
		/// Shows or hides the arrow for the current scroll position, at once or with a short fade.
		/// </summary>
		public void UpdateArrow(bool isInstant)
		{
			bool show = !m_isFadingIn && CanScrollTowards();
			if (show == m_isShown && !isInstant)
				return;

			m_isShown = show;
			if (m_canvasRenderer == null)
				m_canvasRenderer = GetComponent<CanvasRenderer>();
			if (isInstant)
				m_canvasRenderer.SetAlpha(show ? 1f : 0f);
			else
				StartCoroutine(Fade(show ? 1f : 0f));
		}

		private bool CanScrollTowards()
		{
			if (m_scrollRect == null)
				return false;

			switch (direction)
			{
				case ArrowDirection.Top:
					return m_scrollRect.verticalNormalizedPosition < 1f - END_MARGIN;
				case ArrowDirection.Bottom:
					return m_scrollRect.verticalNormalizedPosition > END_MARGIN;
				case ArrowDirection.Left:
					return m_scrollRect.horizontalNormalizedPosition > END_MARGIN;
				case ArrowDirection.Right:
					return m_scrollRect.horizontalNormalizedPosition < 1f - END_MARGIN;
				default:
					return false;
			}
		}

		private IEnumerator Fade(float endAlpha)
		{
			float startAlpha = m_canvasRenderer.GetAlpha();
			float startTime = Time.time;
			while (Time.time - startTime <= FADE_TIME)
			{
				m_canvasRenderer.SetAlpha(Mathf.Lerp(startAlpha, endAlpha, (Time.time - startTime) / FADE_TIME));
				yield return null;
			}
			m_canvasRenderer.SetAlpha(endAlpha);
		}
	}
}
