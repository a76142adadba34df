/*
 * Lets a prophecy card be dragged sideways along its row, trading places with a neighbour once the
 * pointer passes that neighbour's slot, then glides it into the slot it now owns. Start reads the
 * row, its swapper and the index from the hierarchy, so the card must begin as a child of a slot
 * under the row. Drag input is ignored while the glide runs.
 */
using Game.GameCommon;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game
{
	/// <summary>
	/// Prophecy card dragged along the row of prophecy slots. Passing the next slot's card asks
	/// the row's ProphecySwapper to swap the two, which hands this card its new slot
	/// (SetTrueParent) and index (UpdateIndex); the card is dropped back into its slot.
	/// </summary>
	public class ProphecyDraggable : Draggable
	{
		private const float RETURN_ANIMATION_TIME = 0.15f;

		private Transform m_slots;
		private ProphecySwapper m_swapper;
		private int m_index;

		public override void Start()
		{
			base.Start();
			ParentToReturnTo = m_transform.parent;
			m_slots = m_transform.parent.parent;
			m_swapper = m_slots.GetComponent<ProphecySwapper>();
			// The index is the slot's place among the row's children, not the card's.
			m_index = m_transform.parent.GetSiblingIndex();
		}

		public void SetTrueParent(Transform slot)
		{
			ParentToReturnTo = slot;
		}

		public void UpdateIndex(int index)
		{
			m_index = index;
		}

		public override void OnBeginDrag(PointerEventData eventData)
		{
			if (!m_isReturning)
			{
				GameEventManager.DispatchBeginDrag(GetComponent<CardIdentity>().Identity);
				base.OnBeginDrag(eventData);
				StartCoroutine(ScaleAnimation(true));
			}
		}

		public override void OnDrag(PointerEventData eventData)
		{
			if (m_isReturning)
				return;

			// The card slides along the row only.
			m_cursorPosition = new Vector2(eventData.position.x, ParentToReturnTo.position.y);

			// With m_index 2, a pointer left of slot 1's x swaps left. m_index changes only
			// through UpdateIndex, so until that is called the neighbour checks use the old slot.
			if (m_index > 0 && eventData.position.x < m_slots.GetChild(m_index - 1).position.x)
			{
				m_swapper.SwapLeft(m_index);
			}
			else if (m_index < m_slots.childCount - 1 && eventData.position.x > m_slots.GetChild(m_index + 1).position.x)
			{
				m_swapper.SwapRight(m_index);
			}
		}

		public override void OnEndDrag(PointerEventData eventData)
		{
			if (!m_isReturning)
			{
				// With null eventData no end-drag event is raised, but the card still returns.
				if (eventData != null)
					GameEventManager.DispatchEndDrag(GetComponent<CardIdentity>().Identity);
				StartCoroutine(ScaleAnimation(false));
				base.OnEndDrag(eventData);
			}
		}

		public override IEnumerator SmoothenOnEndDrag()
		{
			m_isReturning = true;

			Vector3 startPosition = m_transform.position;
			Quaternion startRotation = m_transform.rotation;
			Vector3 endPosition = ParentToReturnTo.position;
			Quaternion endRotation = ParentToReturnTo.rotation;

			float startTime = Time.time;
			while (Time.time - startTime <= RETURN_ANIMATION_TIME)
			{
				float timeValue = (Time.time - startTime) / RETURN_ANIMATION_TIME;
				m_transform.position = Vector3.Lerp(startPosition, endPosition, timeValue);
				m_transform.rotation = Quaternion.Lerp(startRotation, endRotation, timeValue);
				yield return null;
			}

			m_transform.position = endPosition;
			m_transform.rotation = endRotation;
			// The card is re-parented only after the glide ends at the slot's position.
			m_transform.SetParent(ParentToReturnTo);
			m_transform.SetAsFirstSibling();

			// Cleared last, so drags begun during the glide are ignored.
			m_isReturning = false;
		}
	}
}
