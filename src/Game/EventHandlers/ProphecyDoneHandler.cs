namespace Game.EventHandlers
{
    using UnityEngine;
    using Common.Sound;
    using Game.GameCommon;
    using System.Collections;

    /// <summary>
    /// Animates when the player signals he is done reordering the prophecy.
    /// Launches the things back to their respective zone.
    /// </summary>
    public class ProphecyDoneHandler : CardEventHandler
    {
        #region Fields

        /// <summary>
        /// The animation time for a card draw animation, in seconds
        /// </summary>
        private const float DRAW_ANIMATION_TIME = 0.7f;

        /// <summary>
        /// The ratio of the animation where to fire the next card draw.
        /// </summary>
        private const float FIRE_NEXT_EVENT_RATIO = 0.6f;

        /// <summary>
        /// The deck. Used as a reference for the deck card object.
        /// </summary>
        private Transform m_deck = null;

        /// <summary>
        /// The discard. Used as a reference for the discard drop zone.
        /// </summary>
        private Transform m_discard = null;

        /// <summary>
        /// The prophecy slots. Used as a reference for the slots that hold the cards templates.
        /// </summary>
        private Transform m_prophecySlots = null;

        #endregion
        #region Constructor

        /// <summary>
        /// Only stores the references; nothing animates until Execute is called.
        /// </summary>
        public ProphecyDoneHandler(Transform deck, Transform discard, Transform prophecySlots, EventHandler.StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            m_deck = deck;
            m_discard = discard;
            m_prophecySlots = prophecySlots;
        }

        #endregion
        #region Methods

        public override void Execute(EventHandler.EventHandledDelegate eventHandledDelegate)
        {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(ProphecyDone());
        }

        public override void Update() { }

        private IEnumerator ProphecyDone()
        {
            bool isCardToDiscard = true;

            // Walks the slots from last to first, so the card in the last slot is the one
            // discarded and the rest go back to the deck in reverse slot order.
            for (int i = m_prophecySlots.childCount - 1; i >= 0; i--)
            {
                // Assumes every slot holds exactly one card at its first child; an empty slot
                // would throw here.
                Transform card = m_prophecySlots.GetChild(i).GetChild(0);
     
                if (isCardToDiscard)
                {
                    // The kill sound is delayed by the same wait used to pace the next card, so
                    // it plays as the following move starts.
                    if (CardHelper.IsNightmare(card))
                    {
                        Common.Sound.SoundManager.Instance.PlayDelayed(SoundId.NightmareKill, DRAW_ANIMATION_TIME * FIRE_NEXT_EVENT_RATIO);
                    }

                    isCardToDiscard = false;

                    this.StartCoroutine(MoveCardToDestination(card, m_discard, DRAW_ANIMATION_TIME, null));
                    this.StartCoroutine(SetColorBackToWhite(card, DRAW_ANIMATION_TIME));
                    // Stops the discarded card from catching clicks or drops while it flies away.
                    card.GetComponent<CanvasGroup>().blocksRaycasts = false;
                    // Removing the drag component keeps the player from grabbing the card out of
                    // the discard pile.
                    Object.Destroy(card.GetComponent<ProphecyDraggable>());

                    GameEventManager.DispatchIncrementDeckCount(false);
                }
                else
                {
                    this.StartCoroutine(SwitchCardSideToBack(card));
                    this.StartCoroutine(MoveCardOnDeck(card, m_deck, DRAW_ANIMATION_TIME));
                }

                // Waits only part of the animation, 0.6 of 0.7 seconds, about 0.42 seconds, so
                // consecutive card moves overlap.
                yield return this.StartCoroutine(FireNextDraw(DRAW_ANIMATION_TIME, FIRE_NEXT_EVENT_RATIO));
            }
            // Fires once every card has been launched, not when the last move finishes.
            if (EventHandled != null)
                EventHandled();
        }

        #endregion
    }
}
