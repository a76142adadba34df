/*
 * Gives a hand card its drag behaviour. Start records the parent to return to and caches
 * components. The drag callbacks raise begin and end events with the card's identity around the
 * base drag. SmoothenOnEndDrag animates the card into ParentToReturnTo, sized and placed by the
 * kind of drop zone it lands in. While that coroutine runs, m_isReturning makes the drag callbacks
 * ignore input.
 */
using Game.GameCommon;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace Game
{
	public class HandDraggable : Draggable {

		private const float RETURN_ANIMATION_TIME = 0.45f;

		private CanvasGroup m_canvasGroup;
		/// <summary>
		/// Found once in Start and not updated, so the CanMoveCards check after the return
		/// animation still uses this zone.
		/// </summary>
		private DropZone m_parentDropZone;
		private LayoutElement m_layoutElement;
		private RectTransform m_rectTransform;

		public override void Start()
		{	
			base.Start();
			ParentToReturnTo = m_transform.parent;

            m_canvasGroup = GetComponent<CanvasGroup>();

			m_parentDropZone = m_transform.parent.GetComponent<DropZone>();
			m_layoutElement = GetComponent<LayoutElement>();
			m_rectTransform = GetComponent<RectTransform>();

			// Without raycast blocking the card gets no pointer events, so it cannot be dragged
			// out of a zone that forbids moving cards.
			if (m_parentDropZone != null && m_parentDropZone.CanMoveCards == false)
			{
				m_canvasGroup.blocksRaycasts = false;
			}
		}

        public bool IsCardMoving()
        {
            return m_isReturning;
        }

        public override void OnBeginDrag(PointerEventData eventData)
		{	
			if (m_isReturning == false)
			{
				GameEventManager.DispatchBeginDrag(GetComponent<CardIdentity>().Identity);

				// Lets pointer raycasts pass through the dragged card to drop targets beneath it;
				// OnEndDrag turns blocking back on.
				m_canvasGroup.blocksRaycasts = false;
				base.OnBeginDrag(eventData);
				// The pivot moves toward the lower part of the card while dragging; the return
				// animation lerps it back to the centre.
				GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.2f);
			}
		}

		public override void OnDrag(PointerEventData eventData)
		{
			if (m_isReturning == false)
			{
				m_cursorPosition = eventData.position;
			}
		}

		public override void OnEndDrag(PointerEventData eventData)
		{
			if (m_isReturning == false)
			{
				GameEventManager.DispatchEndDrag(GetComponent<CardIdentity>().Identity);

				m_canvasGroup.blocksRaycasts = true;
				base.OnEndDrag(eventData);
			}
		}

		public override IEnumerator SmoothenOnEndDrag()
		{
			m_isReturning = true;
		
			Vector3 startPosition = m_transform.position;
			Quaternion startRotation = m_transform.rotation;

			Vector2 startSize = m_rectTransform.rect.size;
			Vector2 startPivot = m_rectTransform.pivot;

			Vector3 newPosition = ParentToReturnTo.position;
			Quaternion newRotation = ParentToReturnTo.rotation;

			Vector2 newSize = new Vector2(0,0);
			Vector2 newPivot = new Vector2(0.5f, 0.5f);

			DropZoneType zoneType = DropZoneType.None;
			if (ParentToReturnTo.GetComponent<DropZone>() != null)
			{
				zoneType = ParentToReturnTo.GetComponent<DropZone>().dropZoneType;
			}
			else if (ParentToReturnTo.parent.GetComponent<DropZone>() != null)
			{
				zoneType = ParentToReturnTo.parent.GetComponent<DropZone>().dropZoneType;
			}

			if (zoneType == DropZoneType.HandSlot || zoneType == DropZoneType.Discard)
			{
				newSize = ParentToReturnTo.GetComponent<RectTransform>().rect.size;
			}
			else if (zoneType == DropZoneType.Labyrinth)
			{
				// The target size is the first child's preferred size. The position is one card
				// width plus layout spacing, scaled by the multi-resolution ratio, to the right of
				// the second-to-last child.
				LayoutElement cardLayoutElement = ParentToReturnTo.GetChild(0).GetComponent<LayoutElement>();
				newSize = new Vector2 (cardLayoutElement.preferredWidth, cardLayoutElement.preferredHeight);
				
				int newChildIndex = ParentToReturnTo.childCount - 2;
				Transform newChild = ParentToReturnTo.GetChild(newChildIndex);

				newRotation = newChild.rotation;
				newPosition = newChild.position;
				newPosition.x += (newSize.x + ParentToReturnTo.GetComponent<HorizontalLayoutGroup>().spacing) * Common.MultiResolution.MultiResolutionConstants.LabyrinthModifierRatio;
			}

			float startTime = Time.time;
			while(Time.time - startTime <= RETURN_ANIMATION_TIME )
			{
				// Ranges from 0 to 1 because the loop stops once elapsed time passes 0.45 s; the
				// exact final values are set after the loop.
				float timeValue = (Time.time - startTime) / RETURN_ANIMATION_TIME;
				m_rectTransform.sizeDelta = Vector2.Lerp(startSize, newSize, timeValue);
				m_rectTransform.pivot = Vector2.Lerp(startPivot, newPivot, timeValue);
				m_transform.position = Vector3.Lerp(startPosition, newPosition, timeValue);
				m_transform.rotation = Quaternion.Lerp(startRotation, newRotation, timeValue);
				yield return null;
			}

			m_layoutElement.preferredWidth = newSize.x;
			m_layoutElement.preferredHeight = newSize.y;

			m_rectTransform.sizeDelta = newSize;
			m_rectTransform.pivot = newPivot;
			m_transform.position = newPosition;
			m_transform.rotation = newRotation;

			m_transform.SetParent(ParentToReturnTo);

			if (zoneType == DropZoneType.Labyrinth)
			{
				// After SetParent the card is the last child; stepping back one index keeps the
				// former last child at the end, matching the childCount - 2 target.
				m_transform.SetSiblingIndex(m_transform.GetSiblingIndex() - 1);

				// A labyrinth card is frozen: it is marked static and masked, and this component
				// is disabled so the card can no longer be dragged.
				this.gameObject.isStatic = true;
				ParentToReturnTo.parent.Find("Mask").GetComponent<MaskWrapper>().ApplyMaskToComponent(m_transform.GetComponent<Graphic>());
				this.enabled = false;
			}
		

			if (m_parentDropZone != null && m_parentDropZone.CanMoveCards == false)
			{
				m_canvasGroup.blocksRaycasts = false;
			}

			m_isReturning = false;
		}
	}
}
