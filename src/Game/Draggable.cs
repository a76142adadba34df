/*
 * Base for UI elements the player drags. OnBeginDrag records the current parent, lifts the element
 * three levels up so it is not confined to its container, and starts coroutines to undo any
 * rotation and tint. While dragging, Update eases the element toward m_cursorPosition. OnEndDrag
 * hands the landing animation to the subclass's SmoothenOnEndDrag. Start must run before any drag
 * event, because every method uses the cached m_transform.
 */
using Common;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

namespace Game
{
	public abstract class Draggable : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		private const float SCALE_ANIMATION_TIME = 0.1f;
		private const float ROTATE_ANIMATION_TIME = 0.1f;
		private const float COLOR_ANIMATION_TIME = 0.1f;
		private const float SCALING_VALUE = 1.15f;

		protected Transform m_transform;
		protected Vector3 m_cursorPosition;
		protected float m_cardMovingSpeed;
		protected bool m_isReturning;
		protected bool m_isDragging;

		public Transform ParentToReturnTo { get; set; }

		/// <summary>
		/// Subclasses overriding Start must call this base version, or m_transform stays unset.
		/// </summary>
		virtual public void Start()
		{
			m_transform = transform;
			m_cursorPosition = m_transform.position;
			// Used as a divisor in Update. With a 1080-pixel-wide screen this is about 2500/537 ≈
			// 4.66, so each frame covers about 21% of the remaining gap. Wider screens give a
			// smaller value and therefore faster catch-up.
			m_cardMovingSpeed = 2500.0f * Mathf.Pow(DeviceInfo.Instance.ScreenSize.x, -0.9f);
		}

		public void OnApplicationPause(bool isPause)
		{
			if (isPause && m_isDragging)
			{
				// Ends the drag with a null event, so OnEndDrag overrides must not read eventData.
				OnEndDrag(null);
			}
		}

		virtual public void Update()
		{
			if (m_isDragging && m_transform.position != m_cursorPosition)
			{
				float distance = Vector3.Distance(m_transform.position, m_cursorPosition);
				// The step is proportional to the distance, so motion eases out and slows as the
				// element nears the cursor point.
				m_transform.position = Vector3.MoveTowards(m_transform.position, m_cursorPosition, distance / m_cardMovingSpeed);
			}
		}

		virtual public void OnBeginDrag(PointerEventData eventData)
		{
			ParentToReturnTo = m_transform.parent;
			// Requires the element to sit at least three levels deep, or parent.parent.parent is
			// null.
			m_transform.SetParent(m_transform.parent.parent.parent);
			// This tests the quaternion's z component, which is nonzero for any rotation about z,
			// not an angle in degrees.
			if (m_transform.rotation.z != 0.0f)
			{
				StartCoroutine(StraightenUp());
			}
			if (m_transform.GetComponent<CanvasRenderer>().GetColor() != Color.white)
			{
				StartCoroutine(SetColorBackToWhite(m_transform));
			}
			m_isDragging = true;
		}

		virtual public void OnEndDrag(PointerEventData eventData)
		{
			StartCoroutine(SmoothenOnEndDrag());
			m_isDragging = false;
		}

		abstract public void OnDrag(PointerEventData eventData);

		abstract public IEnumerator SmoothenOnEndDrag();

		public IEnumerator ScaleAnimation(bool scalingUp)
		{
			Vector3 startScale = m_transform.localScale;
			// Scales up to 1.15 on every axis, or back down to 1.
			Vector3 endScale = scalingUp ? new Vector3(SCALING_VALUE, SCALING_VALUE, SCALING_VALUE) : new Vector3(1f, 1f, 1f);

			float startTime = Time.time;
			while (Time.time - startTime <= SCALE_ANIMATION_TIME)
			{
				float timeValue = (Time.time - startTime) / SCALE_ANIMATION_TIME;
				m_transform.localScale = Vector3.Lerp(startScale, endScale, timeValue);
				yield return null;
			}
			// The loop can exit with t just under 1, so the final value is set exactly.
			m_transform.localScale = endScale;
		}

		public IEnumerator StraightenUp()
		{
			Quaternion startRot = m_transform.rotation;
			Quaternion endRot = Quaternion.AngleAxis(0.0f, new Vector3(0.0f, 0.0f, 1.0f));

			float startTime = Time.time;
			while (Time.time - startTime <= ROTATE_ANIMATION_TIME)
			{
				float timeValue = (Time.time - startTime) / ROTATE_ANIMATION_TIME;
				m_transform.rotation = Quaternion.Lerp(startRot, endRot, timeValue);
				yield return null;
			}
			m_transform.rotation = endRot;
		}

		public IEnumerator SetColorBackToWhite(Transform element)
		{
			CanvasRenderer canvasRenderer = element.GetComponent<CanvasRenderer>();
			Color startColor = canvasRenderer.GetColor();
			float startTime = Time.time;
			while (Time.time - startTime <= COLOR_ANIMATION_TIME)
			{
				float timeValue = (Time.time - startTime) / COLOR_ANIMATION_TIME;
				canvasRenderer.SetColor(Color.Lerp(startColor, Color.white, timeValue));
				yield return null;
			}
			canvasRenderer.SetColor(Color.white);
		}
	}
}
