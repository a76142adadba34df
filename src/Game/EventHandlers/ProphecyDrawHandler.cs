/*
 * Plays the prophecy draw. Each card id is spawned on the deck and drawn in turn into the prophecy
 * slot with the same index, and each draw starts partway through the one before it. After a short
 * pause, every slotted card swaps its hand drag component for ProphecyDraggable and
 * ProphecySwapper is told the cards are set. The end is then reported through GameEventManager and
 * the EventHandled callback.
 */
namespace Game.EventHandlers
{
    using UnityEngine;
    using UnityEngine.UI;
    using System.Collections;
    using System.Collections.Generic;

    using Game.GameCommon;

    public class ProphecyDrawHandler : CardEventHandler
    {
        #region Fields

        const float DRAW_ANIMATION_TIME = 0.7f;
        private const float FIRE_NEXT_EVENT_RATIO = 0.6f;

        List<CardId> m_cards;
        Transform m_deck;
        Transform m_discard;
        Transform m_prophecySlots;
        Sprite m_cardSpriteHolder = null;
        bool m_isLastCard;

        #endregion
        #region Constructor

        public ProphecyDrawHandler
        (Transform deck, Transform discard, List<CardId> cards, Transform prophecySlots, bool isLastcard, EventHandler.StartCoroutineDelegate startCoroutine)
            : base(startCoroutine)
        {
            m_cards = cards;
            m_deck = deck;
            m_discard = discard;
            m_prophecySlots = prophecySlots;
            m_isLastCard = isLastcard;
        }

        #endregion
        #region Methods

        public override void Execute(EventHandler.EventHandledDelegate eventHandledDelegate)
        {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(Prophecy());
        }

        public override void Update() { }

        private IEnumerator Prophecy()
        {
            int slotCounter = 0;

            foreach (CardId id in m_cards)
            {
                Transform card = CardSpawner.Spawn(id, m_deck);
                // Hand dragging is switched off as soon as the card spawns, so the card can't be
                // dragged as a hand card while it flies to its slot.
                card.GetComponent<HandDraggable>().enabled = false;

                // Slots are taken by index, so the slot container needs at least as many children
                // as there are cards.
                Transform slot = m_prophecySlots.GetChild(slotCounter);

                // Only the final card of a final draw is flagged: with three cards and
                // m_isLastCard set, slotCounter 2 alone gives true.
                bool isLastCard = m_isLastCard && slotCounter == m_cards.Count - 1;

                yield return this.StartCoroutine(Draw(card, slot, isLastCard));

                slotCounter++;

                // The slot starts accepting card moves only after its card has been drawn into it.
                slot.GetComponent<DropZone>().CanMoveCards = true;
            }
            
            // Pauses 0.42 s (0.7 × 0.6) before the cards are made reorderable.
            yield return new WaitForSeconds(DRAW_ANIMATION_TIME * FIRE_NEXT_EVENT_RATIO);

            // Every slot must hold a card here, since GetChild(0) is taken on each one.
            foreach (Transform slot in m_prophecySlots)
            {
                Object.Destroy(slot.GetChild(0).GetComponent<HandDraggable>());
                slot.GetChild(0).gameObject.AddComponent<ProphecyDraggable>();
            }

            m_prophecySlots.GetComponent<ProphecySwapper>().SetCards();

            if (!Common.GameSettings.Instance.IsTutorial)
            {
                m_discard.parent.GetComponent<DropZone>().CanClickZone = true;
            }

            GameEventManager.DispatchWindowAnimationDone();

            if (EventHandled != null)
                EventHandled();
        }

        private IEnumerator Draw(Transform card, Transform destination, bool isLastCard)
        {
            // The card's face sprite is kept before the back is shown, and is then handed to
            // SwitchCardSideToFront for the flip.
            m_cardSpriteHolder = card.GetComponent<Image>().sprite;

            yield return this.StartCoroutine(ShowCardBackOnDeck(card, isLastCard, SHOW_CARD_BACK_TIME));
            // The flip and the move are not awaited; only FireNextDraw is. Prophecy's loop
            // therefore moves on to the next card while this one is still flying.
            this.StartCoroutine(SwitchCardSideToFront(card, m_cardSpriteHolder));
            this.StartCoroutine(MoveCardToDestination(card, destination, DRAW_ANIMATION_TIME, destination.transform));
            yield return this.StartCoroutine(FireNextDraw(DRAW_ANIMATION_TIME, FIRE_NEXT_EVENT_RATIO));
        }

        #endregion
    }
}
