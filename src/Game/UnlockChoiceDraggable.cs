/*
 * Lets the player drag this card only sideways between two icons to choose whether to unlock a
 * door. While dragging, its x is clamped near the icons and its y stays at the home parent's
 * height. The release point either picks a choice or sends the card back, and every drag callback
 * does nothing while m_isReturning is set by the return coroutine.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Game.GameCommon;
using System.Collections;

namespace Game
{
    public class UnlockChoiceDraggable : Draggable
    {
        private const float RETURN_ANIMATION_TIME = 0.15f;

        private Transform m_iconLeft;
        private Transform m_iconRight;

        private float m_xMinModifier;
        private float m_xMaxModifier;

        public override void Start()
        {
            base.Start();

            // The inherited speed is scaled by 2.5, so a base value of 10 becomes 25.
            m_cardMovingSpeed *= 2.5f;

            // Both icons are children of the card's grandparent: child 0 is taken as the right
            // icon and child 1 as the left, so reordering that hierarchy swaps the two choices.
            m_iconRight = m_transform.parent.parent.GetChild(0);
            m_iconLeft = m_transform.parent.parent.GetChild(1);

            // Each bound reaches one eighth of an icon's rect width outward past the icon's
            // position: negative on the left, positive on the right.
            m_xMinModifier = -m_iconLeft.GetComponent<RectTransform>().rect.width / 8f;
            m_xMaxModifier = m_iconRight.GetComponent<RectTransform>().rect.width / 8f;
        }

        private void SetCursorPosition(Vector3 cursorPosition)
        {
            // Example: a left icon at x 100 with width 80 gives xMin 90, and a right icon at 500
            // with width 80 gives xMax 510. A pointer at 600 then becomes 510, and one at 300
            // stays 300.
            float xMin = m_iconLeft.position.x + m_xMinModifier;
            float xMax = m_iconRight.position.x + m_xMaxModifier;

            if (cursorPosition.x < xMin)
            {
                m_cursorPosition = new Vector2(xMin, ParentToReturnTo.position.y);
            }
            else if (cursorPosition.x > xMax)
            {
                m_cursorPosition = new Vector2(xMax, ParentToReturnTo.position.y);
            }
            else
            {
                m_cursorPosition = new Vector2(cursorPosition.x, ParentToReturnTo.position.y);
            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            if (!m_isReturning)
            {
                Game.GameCommon.GameEventManager.DispatchBeginDrag(GetComponent<CardIdentity>().Identity);
                
                base.OnBeginDrag(eventData);
                StartCoroutine(ScaleAnimation(true));
            }
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (!m_isReturning)
            {
                SetCursorPosition(eventData.position);
            }
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            if (!m_isReturning)
            {
                if (eventData == null)
                {
                    StartCoroutine(ScaleAnimation(false));
                    base.OnEndDrag(eventData);
                    return;
                }

                // The choice compares the raw pointer x with the icon positions, not with the
                // clamped bounds. In the tutorial, a left-hand drop skips the false choice and
                // falls through to the return branch.
                if (eventData.position.x >= m_iconRight.position.x)
                {
                    GameEventManager.DispatchChoseDoorUnlock(true);
                }
                else if (eventData.position.x <= m_iconLeft.position.x && !Common.GameSettings.Instance.IsTutorial)
                {
                    GameEventManager.DispatchChoseDoorUnlock(false);
                }
                else
                {
                    StartCoroutine(ScaleAnimation(false));
                    base.OnEndDrag(eventData);
                }
            }
        }

        public override IEnumerator SmoothenOnEndDrag()
        {
            // Set first so that the drag callbacks ignore input until the card is back home.
            m_isReturning = true;

            Vector3 startPosition = m_transform.position;
            Quaternion startRotation = m_transform.rotation;

            // This is here instead of Update() to make sure the value is up to date after a device rotation
            Vector3 endPosition = ParentToReturnTo.position;
            Quaternion endRotation = ParentToReturnTo.rotation;

            float startTime = Time.time;

            // timeValue rises from 0 toward 1, so 0.075 s in gives 0.5, halfway. The loop stops
            // once more than 0.15 s has passed, which is why the snap below is needed.
            while (Time.time - startTime <= RETURN_ANIMATION_TIME)
            {
                float timeValue = (Time.time - startTime) / RETURN_ANIMATION_TIME;

                m_transform.position = Vector3.Lerp(startPosition, endPosition, timeValue);
                m_transform.rotation = Quaternion.Lerp(startRotation, endRotation, timeValue);

                yield return null;
            }

            m_transform.position = endPosition;
            m_transform.rotation = endRotation;

            // Reparenting comes after the snap, so the card is already at ParentToReturnTo's world
            // position when it becomes its child.
            m_transform.SetParent(ParentToReturnTo);

            m_isReturning = false;
        }
    }
}
