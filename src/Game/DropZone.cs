/*
 * Makes a UI area accept dropped cards and, for the discard type, clicks. On a drop, it tells the
 * card which parent to settle into and raises OnDropCard with the card's identity. CanDropCard and
 * CanClickZone gate the two inputs. Changing CanMoveCards turns raycast blocking on or off for the
 * cards already in the zone.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Game
{
	public class DropZone : MonoBehaviour, IDropHandler, IPointerClickHandler
	{
		[SerializeField]
		private CardEvent OnDropCard;
		[SerializeField]
		private UnityEvent OnClick;

		[SerializeField]
		private DropZoneType m_zoneType;
		[SerializeField]
		private bool m_canMoveCards = true;
		private bool m_canClickZone;
		private bool m_canDropCard = true;

		public bool CanMoveCards
		{
			get { return m_canMoveCards; }
			set
			{
				// Holds the previous value; the children are updated only when the assignment
				// changes it.
				bool stateChanged = m_canMoveCards;

				m_canMoveCards = value;

				if (stateChanged != m_canMoveCards)
				{
					OnCanMoveCardsChanged();
				}
			}
		}

		public DropZoneType dropZoneType
		{
			get { return m_zoneType; }
			set
			{
				m_zoneType = value;
			}
		}

		public bool CanDropCard
		{
			get { return m_canDropCard; }
			set
			{
				m_canDropCard = value;
			}
		}

		public bool CanClickZone
		{
			get { return m_canClickZone; }
			set
			{
				m_canClickZone = value;
			}
		}

		public void OnDrop(PointerEventData eventData)
		{
			if (CanDropCard == false)
			{
				return;
			}

			HandDraggable draggable = eventData.pointerDrag.GetComponent<HandDraggable>();

			if (draggable != null)
			{
				// A discard zone keeps its cards in its first child, so the card is sent there
				// instead of to the zone itself.
				draggable.ParentToReturnTo = (m_zoneType == DropZoneType.Discard) ? transform.GetChild(0) : transform;
			}

			if (OnDropCard != null)
			{
				CardIdentity identity = eventData.pointerDrag.GetComponent<CardIdentity>();
				if (identity != null)
				{
					OnDropCard.Invoke(identity.Identity);
				}
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (CanClickZone == false)
			{
				return;
			}

			if (m_zoneType == DropZoneType.Discard)
			{
				OnClick.Invoke();
			}
		}

		private void OnCanMoveCardsChanged()
		{
			for (int i = 0; i < transform.childCount; ++i)
			{
				Transform child = transform.GetChild(i);
				HandDraggable draggable = child.GetComponent<HandDraggable>();

				if (draggable != null)
				{
					// Assumes any child with HandDraggable also has a CanvasGroup. With raycasts
					// off, the card can no longer be grabbed.
					child.GetComponent<CanvasGroup>().blocksRaycasts = CanMoveCards;
				}
			}
		}
	}
}
