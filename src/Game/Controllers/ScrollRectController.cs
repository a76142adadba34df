using System.Collections;
using Common.Sound;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Controllers
{

	/// <summary> Controller for <see cref="ScrollRect"/> element. </summary>
	public class ScrollRectController : MonoBehaviour
	{

		private const float		ANIMATION_TIME = 0.75f;

		private ScrollRect		m_labyrinthScrollRect;



		//Start is called before the first frame update.
		private void Start()
		{
			m_labyrinthScrollRect = GetComponent<ScrollRect>();
			// The view starts fully scrolled to the right end.
			m_labyrinthScrollRect.horizontalNormalizedPosition = 1f;
		}

		//Public method to move ScrollRect for next oscillating.
		public void MoveScrollRect()
		{
			StartCoroutine(ScrollSlowly());
		}

		//Slowly move scroll bar for next oscillating suing coroutines.
		private IEnumerator ScrollSlowly()
		{
			float startValue = 0f;
			float midValue = 0.5f;
			float endValue = 1f;

			int labyrinthNumberOfChild = transform.GetChild(0).GetChild(0).childCount;
			// User scrolling is off for the whole animation and is turned back on only at the end.
			m_labyrinthScrollRect.enabled = false;
			// This waits, checking at end of frame, until the content's child count changes, so
			// the new slot exists before scrolling.
			while (labyrinthNumberOfChild == transform.GetChild(0).GetChild(0).childCount)
			{
				yield return new WaitForEndOfFrame();
			}

			// Small tweak for scroll less 0.001 so the old slot still there.
			if (m_labyrinthScrollRect.horizontalNormalizedPosition == startValue ||
				m_labyrinthScrollRect.horizontalNormalizedPosition == midValue)
			{
				m_labyrinthScrollRect.horizontalNormalizedPosition += 0.001f;
			}

			// From any position other than 0, 0.5 or 1, the scroll starts where it is and plays
			// the move sound. At exactly 1, the start stays 0, so the view runs from the left end
			// without sound.
			if (m_labyrinthScrollRect.horizontalNormalizedPosition != endValue && 
				m_labyrinthScrollRect.horizontalNormalizedPosition != midValue && 
				m_labyrinthScrollRect.horizontalNormalizedPosition != startValue)
			{
				startValue = m_labyrinthScrollRect.horizontalNormalizedPosition;
				SoundManager.Instance.PlaySound(SoundId.LabyrinthMove);
			}

			var startTime = Time.time;
			while (Time.time - startTime <= ANIMATION_TIME)
			{
				float timeValue = (Time.time - startTime) / ANIMATION_TIME;
				// Smoothstep easing: t 0.25 gives 0.156 and t 0.5 gives 0.5.
				timeValue = timeValue * timeValue * (3f - 2f * timeValue);
				m_labyrinthScrollRect.horizontalNormalizedPosition = Mathf.Lerp(startValue, endValue, timeValue);
				yield return null;
			}

			// This snaps to the exact end, since the last frame can stop short of it.
			m_labyrinthScrollRect.horizontalNormalizedPosition = endValue;
			m_labyrinthScrollRect.enabled = true;
		}
	}
}
