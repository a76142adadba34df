/*
 * Turns a horizontal swipe over the topic into a press of the scene's Previous or Next button. The
 * drag start is stored in local coordinates. Once the pointer moves more than a third of the
 * rect's width from it, the matching button's onClick is invoked a single time, and ending the
 * drag rearms it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Rulebooks
{
    public class DraggableTopic : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        GameObject m_previousButton;
        GameObject m_nextButton;

        private RectTransform m_rectTransform;
        private Vector2 m_startPosition;

        private float m_distanceValue;
        private bool m_draggingDone = false;

        void Start()
        {
            m_rectTransform = GetComponent<RectTransform>();
            // The threshold is fixed at Start: a rect 900 units wide needs a swipe longer than 300
            // units.
            m_distanceValue = m_rectTransform.rect.width / 3;

            // Found by name; if no such object exists, the reference is null and that direction
            // never triggers.
            m_nextButton = GameObject.Find("Next");
            m_previousButton = GameObject.Find("Previous");
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if(!RectTransformUtility.ScreenPointToLocalPointInRectangle(m_rectTransform, eventData.position, eventData.pressEventCamera, out m_startPosition))
            {
                return;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            // Only one page turn per drag: the flag is reset when the drag ends.
            if (!m_draggingDone)
            {
                Vector2 mousePosition;
                if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(m_rectTransform, eventData.position, eventData.pressEventCamera, out mousePosition))
                {
                    return;
                }

                // Moving right past the threshold turns to the previous page, and moving left
                // turns to the next.
                if (m_previousButton && mousePosition.x - m_startPosition.x > m_distanceValue)
                {
                    m_previousButton.GetComponent<Button>().onClick.Invoke();
                    m_draggingDone = true;
                }
                else if (m_nextButton && mousePosition.x - m_startPosition.x < -m_distanceValue)
                {
                    m_nextButton.GetComponent<Button>().onClick.Invoke();
                    m_draggingDone = true;
                }
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            m_draggingDone = false;
        }

    }
}
