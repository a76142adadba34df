/*
 * Abstract base for card-game event handlers. Subclasses implement Execute and Update and run the
 * shared card animation coroutines through the StartCoroutine delegate passed to the constructor.
 * MoveCardToDestination eases a card toward a target and then reparents it under that target.
 * ShowCardBackOnDeck shows the large card back and waits. SwitchCardSideToFront waits for the
 * card's turn before swapping in the face sprite.
 */
using Common.MultiResolution;
using ResourceManagement;
using System.Collections;
using UnityEngine;

namespace Game.EventHandlers
{
    public abstract class EventHandler: System.IDisposable
    {
        public delegate void EventHandledDelegate();
        public delegate Coroutine StartCoroutineDelegate(IEnumerator routine);

        /// <summary>
        /// The class is not a MonoBehaviour, so the coroutines run on whatever host supplies this
        /// delegate.
        /// </summary>
        protected StartCoroutineDelegate StartCoroutine;
        protected EventHandledDelegate EventHandled;
        protected const float SHOW_CARD_BACK_TIME = 0.1f;
        protected const float ROTATION_MAGIC_VALUE = 0.7f;


        public abstract void Execute(EventHandledDelegate eventHandledDelegate);
        public abstract void Update();
        
        public EventHandler(StartCoroutineDelegate startCoroutine)
        {
            this.StartCoroutine = startCoroutine;
        }


        public virtual void Dispose()
        {
           
        }

        protected IEnumerator MoveCardToDestination(Transform card, Transform destination, float animTime, Transform parentWhileMoving = null)
        {
            // By default the card travels among the destination's siblings.
            if (parentWhileMoving == null)
            {
                parentWhileMoving = destination.parent;
            }

            card.SetParent(parentWhileMoving);

            // A card headed for DiscardZone moves one level higher, under that zone's own parent.
            if (parentWhileMoving.name == "DiscardZone")
            {
                card.SetParent(parentWhileMoving.parent);
            }

            if (parentWhileMoving.name == "GameElements")
            {
                // The card was just appended last. If any of the last four children is
                // DarkBackground, it moves to index childCount - 2, just below the topmost child.
                // With 10 children, it goes from index 9 to index 8.
                for (int i = 1; i <= 4; i++)
                {
                    if (parentWhileMoving.GetChild(parentWhileMoving.childCount - i).name == "DarkBackground")
                    {
                        card.SetSiblingIndex(card.parent.childCount - 2);
                    }
                }
            }

            Vector3 startPosition = card.position;
            Quaternion startRotation = card.rotation;
            RectTransform startRect = card.GetComponent<RectTransform>();
            RectTransform endRect = destination.GetComponent<RectTransform>();
            Vector2 startsize = startRect.rect.size;
            Vector3 startScale = card.localScale;
            float startTime = Time.time;

            while (Time.time - startTime <= animTime)
            {
                float timeValue = (Time.time - startTime) / animTime;
                // Smoothstep easing, 3t² − 2t³: t = 0.25 gives 0.15625 and t = 0.5 gives 0.5, so
                // motion starts and ends slowly.
                timeValue = timeValue * timeValue * (3f - 2f * timeValue);
                card.position = Vector3.Lerp(startPosition, destination.position, timeValue);
                card.rotation = Quaternion.Lerp(startRotation, destination.rotation, timeValue);
                // The end size is read every frame, so the card follows the destination if it
                // resizes mid-move.
                startRect.sizeDelta = Vector2.Lerp(startsize, endRect.rect.size, timeValue);
                card.localScale = Vector3.Lerp(startScale, destination.localScale, timeValue);

                yield return null;
            }

            // The loop ends on a frame short of t = 1, so the final values are set exactly here.
            card.position = destination.position;
            card.rotation = destination.rotation;
            startRect.sizeDelta = endRect.rect.size;
            card.localScale = destination.localScale;
            // Records the final rect size as the LayoutElement's preferred size before the card is
            // reparented into the destination.
            card.GetComponent<UnityEngine.UI.LayoutElement>().preferredWidth = card.GetComponent<RectTransform>().rect.width;
            card.GetComponent<UnityEngine.UI.LayoutElement>().preferredHeight = card.GetComponent<RectTransform>().rect.height;
            card.SetParent(destination);
        }

        protected IEnumerator ShowCardBackOnDeck(Transform card, bool isLastCard = false, float duration = SHOW_CARD_BACK_TIME)
        {
            card.GetComponent<UnityEngine.UI.Image>().sprite = ResourcesManager.Instance.GetSpriteByName("CardBackReversed");
            card.rotation = new Quaternion(0f, 180f, 0f, 0f);
            card.GetComponent<RectTransform>().sizeDelta = MultiResolutionConstants.LargeCardSize;
            card.GetComponent<UnityEngine.UI.LayoutElement>().preferredWidth = MultiResolutionConstants.LargeCardSize.x;
            card.GetComponent<UnityEngine.UI.LayoutElement>().preferredHeight = MultiResolutionConstants.LargeCardSize.y;

            if (isLastCard)
            {
                // On the last card, the parent's Image is made fully transparent.
                card.parent.GetComponent<UnityEngine.UI.Image>().color = Color.clear;
            }

            float startTime = Time.time;

            // Holds for duration seconds, yielding once per frame.
            while (Time.time - startTime <= duration)
            {
                yield return null;
            }
        }

        protected IEnumerator SwitchCardSideToFront(Transform card, Sprite cardSprite) 
        {
            // Polls each frame until the rotation quaternion's y falls below ROTATION_MAGIC_VALUE.
            // Some other code must turn the card, or the face sprite is never set.
            while (card.rotation.y >= ROTATION_MAGIC_VALUE)
            {
                yield return null;
            }

            card.GetComponent<UnityEngine.UI.Image>().sprite = cardSprite;
        }

    }
}
