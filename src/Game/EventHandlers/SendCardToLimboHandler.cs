namespace Game.EventHandlers
{
    using UnityEngine;
    using UnityEngine.UI;
    using System.Collections;

    /// <summary>
    /// Animates the sending of a card to the limbo pile.
    /// </summary>
    public class SendCardToLimboHandler : CardEventHandler
    {
        #region Fields
        
        /// <summary>
        /// The amount of time the card is shown on the hand before going to the limbo, in seconds
        /// </summary>
        private const float WAIT_TIME = 0.25f;

        /// <summary>
        /// The animation time, in seconds
        /// </summary>
        private const float ANIMATION_TIME = 0.7f;

        /// <summary>
        /// The animation time for the door fading
        /// </summary>
        private const float DOOR_FADING_ANIMATION_TIME = 0.7f;

        /// <summary>
        /// The card the player dragged to the limbo pile
        /// </summary>
        private Transform m_card = null;

        /// <summary>
        /// The limbo pile drop zone
        /// </summary>
        private Transform m_limbo = null;

        /// <summary>
        /// If the card came from an opened door, do its relock animation.
        /// </summary>
        private bool m_fromOpenedDoors;

        /// <summary>
        /// The color of the grayed-out door.
        /// </summary>
        private readonly Color GRAYED_OUT_DOOR_COLOR = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        #endregion
        #region Constructor

        /// <summary>
        /// fromOpenedDoors picks whether the relock animation runs before the card leaves.
        /// </summary>
        public SendCardToLimboHandler(Transform card, Transform limbo, bool fromOpenedDoors, EventHandler.StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            m_card = card;
            m_limbo = limbo;

            m_fromOpenedDoors = fromOpenedDoors;
        }

        #endregion
        #region Methods

        public override void Execute(EventHandler.EventHandledDelegate eventHandledDelegate)
        {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(SendCardToLimbo());
        }

        public override void Update() { }

        private IEnumerator SendCardToLimbo()
        {
            // The relock must finish first, since it measures the card against its current parent
            // slot.
            if (m_fromOpenedDoors)
            {
                yield return this.StartCoroutine(RelockAnimation(m_card, m_card.transform.parent));
            }

            yield return this.StartCoroutine(ShowCardInHand());
            yield return this.StartCoroutine(MoveCardToDestination(m_card, m_limbo, ANIMATION_TIME, null));

            if (EventHandled != null)
                EventHandled();
        }

        /// <summary>
        /// Holds the card in place for 0.25 seconds before it moves.
        /// </summary>
        private IEnumerator ShowCardInHand()
        {
            float startTime = Time.time;
            while (Time.time - startTime <= WAIT_TIME)
            {
                yield return null;
            }
        }

        /// <summary>
        /// Grows the door card from zero size to the slot's size while fading it in, and grays the
        /// slot out.
        /// </summary>
        private IEnumerator RelockAnimation(Transform door, Transform slot)
        {
            Common.Sound.SoundManager.Instance.PlayDelayed(Common.Sound.SoundId.DoorLock, 0.2f);

            Vector2 startSize = new Vector2(0f, 0f);

            Color slotStartColor = slot.GetComponent<Image>().color;
            // Ignoring layout lets the door's size be animated without the layout group overriding
            // it.
            door.GetComponent<LayoutElement>().ignoreLayout = true;

            Image slotImage = slot.GetComponent<Image>();

            RectTransform slotRecTrans = slot.GetComponent<RectTransform>();

            CanvasGroup doorCanvasGroup = door.GetComponent<CanvasGroup>();

            RectTransform doorRecTrans = door.GetComponent<RectTransform>();

            float startTime = Time.time;
            while (Time.time - startTime <= DOOR_FADING_ANIMATION_TIME)
            {
                float timeValue = (Time.time - startTime) / DOOR_FADING_ANIMATION_TIME;

                slotImage.color = Color.Lerp(slotStartColor, GRAYED_OUT_DOOR_COLOR, timeValue);
                doorCanvasGroup.alpha = Mathf.Lerp(0f, 1f, timeValue);
                // The target reads the slot's current rect each frame, so it follows any resize
                // during the animation.
                doorRecTrans.sizeDelta = Vector2.Lerp(startSize, slotRecTrans.rect.size, timeValue);

                yield return null;
            }

            // Sets the exact gray, alpha and size, since the loop ends short of a full blend.
            slotImage.color = GRAYED_OUT_DOOR_COLOR;
            doorCanvasGroup.alpha = 1f;
            doorRecTrans.sizeDelta = slotRecTrans.rect.size;
        }
        #endregion
    }
}
