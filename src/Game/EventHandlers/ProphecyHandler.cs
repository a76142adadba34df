/*
 * Runs the whole prophecy window: it builds a popup with one slot per card and has
 * ProphecyDrawHandler deal the cards into it. The player then reorders them, and on the
 * OnProphecyDone event the slots go to ProphecyDoneHandler and the popup closes. One sub-handler
 * at a time lives in m_subProphecyEventHandler; OnSubProphecyEventHandled disposes it and clears
 * the field. Update manages the deck glow and card clickability only while that field is null and
 * reordering is not confirmed. The constructor subscribes to GameEventManager events that Dispose
 * removes, and in the tutorial it adds a ProphecyController that is destroyed once the prophecy is
 * done.
 */
namespace Game.EventHandlers
{
    using UnityEngine;
    using UnityEngine.UI;
    using Common.MultiResolution;
    using Common.Sound;
    using Game.GameCommon;
    using System.Collections.Generic;
    using System.Collections;
    using Controllers.Tutorial;

    /// <summary>
    /// Animates the Prophecy popup demonstration.
    ///     From the player drawing arrow to the discard cards.
    /// </summary>
    public class ProphecyHandler : WindowEventHandler
    {
        #region Fields

        private const float DRAW_ANIMATION_TIME = 0.7f;
        private const float INCLINATE_ANIMATION_TIME = 1.5f;
        private const float FIRE_NEXT_EVENT_RATIO = 0.6f;
        private const float INCLINATION_VALUE = 7f;

        #region Gameplay Variables

        List<CardId> m_cards;

        Transform m_deck = null;
        Transform m_discard = null;
        Transform m_hand = null;

        Transform m_prophecySlots = null;
        Transform m_prophecyPopup = null;

        GameObject m_prophecyController = null;

        bool m_isLastCard = false;

        /// <summary>
        /// Set by OnProphecyDone; it stops Update from changing the glow and clickability after the
        /// player confirms.
        /// </summary>
        bool m_prophecyDone = false;

        /// <summary>
        /// Holds the running draw or done sub-handler, and is null between them.
        /// </summary>
        EventHandler m_subProphecyEventHandler;

        #endregion

        #endregion
        #region Constructor

        public ProphecyHandler(Canvas canvas, Transform deck, Transform discard, Transform hand, List<CardId> cards, bool isLastCard,
        EventHandler.StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            m_canvas = canvas;

            m_deck = deck;
            m_discard = discard;
            m_hand = hand;

            m_cards = cards;

            m_isLastCard = isLastCard;

            this.StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0), m_deck.parent.GetSiblingIndex()));

            // The popup and its slots are built in the constructor, so m_prophecySlots is already
            // set when Execute starts the draw.
            CreateProphecyPopup();

            GameEventManager.OnProphecyDone += OnProphecyDone;
            GameEventManager.OnShowDiscardPile += OnShowDiscardPile;

            if (Common.GameSettings.Instance.IsTutorial)
            {
                CreateProphecyController();
            }
        }

        public override void Dispose()
        {
            GameEventManager.OnProphecyDone -= OnProphecyDone;
            GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
        }

        #endregion
        #region Methods

        public override void Execute(EventHandler.EventHandledDelegate eventHandledDelegate)
        {
            this.EventHandled = eventHandledDelegate;

            // The popup fade and the draw start together; the draw does not wait for the popup.
            this.StartCoroutine(ShowPopup(m_prophecyPopup, 0.5f));
            ProphecyDraw();
        }

        public override void Update()
        {
            if (m_subEventHandler != null)
            {
                m_subEventHandler.Update();
            }

            if (m_subProphecyEventHandler != null)
            {
                m_subProphecyEventHandler.Update();
            }

            // A destroyed Unity object compares equal to null, so this branch is taken once the
            // popup is gone.
            if (m_prophecyPopup == null)
            {
                if (EventHandled != null)
                {
                    GameEventManager.DispatchWindowAnimationDone();
                    EventHandled();
                }
            }
            else
            {
                // Glow and clickability are only handled between the end of the draw and the
                // player's confirmation.
                if (m_subProphecyEventHandler == null && !m_prophecyDone)
                {
                    // LastCardIsTypeOf also returns true for an empty last slot, so an empty last
                    // slot clears the glow just as a door does.
                    if (LastCardIsTypeOf(CardHelper.DOOR))
                    {
                        if (Glower.IsSomethingGlowing())
                        {
                            Glower.ClearGlowers();
                        }
                    }
                    else
                    {
                        // In the tutorial the deck glows only for a nightmare in the last slot;
                        // outside it, the deck glows for any card that is not a door.
                        if (Common.GameSettings.Instance.IsTutorial)
                        {
                            if (LastCardIsTypeOf(CardHelper.NIGHTMARE))
                            {
                                if (!Glower.IsSomethingGlowing())
                                {
                                    Glower.Spawn(m_deck, GlowerType.Deck, ClickableGlowType.Prophecy);
                                }
                            }
                            else
                            {
                                if (Glower.IsSomethingGlowing())
                                {
                                    Glower.ClearGlowers();
                                }
                            }
                        }
                        else
                        {
                            if (!Glower.IsSomethingGlowing())
                            {
                                Glower.Spawn(m_deck, GlowerType.Deck, ClickableGlowType.Prophecy);
                            }
                        }
                    }

                    // Cards are clickable only while every slot holds exactly one card. A single
                    // slot with none or two turns off every ProphecyDraggable card.
                    SetPlayerCanMoveCard(CanPlayerMoveCard());
                }
            }
        }

        private bool CanPlayerMoveCard()
        {
            bool canMove = true;

            foreach (Transform slot in m_prophecySlots)
            {
                // Any slot with a count other than 1 forces false; with no slots at all, the
                // result stays true.
                canMove &= (slot.childCount == 1);
            }

            return canMove;
        }

        private void SetPlayerCanMoveCard(bool canMove)
        {
            foreach (Transform slot in m_prophecySlots)
            {
                if (slot.childCount >= 2)
                {
                    Debug.Log("Prophecy Bug: 2 cards share the same slot");
                }

                foreach (Transform child in slot)
                {
                    // Only children carrying ProphecyDraggable are changed, so cards that
                    // ProphecyDrawHandler has not converted yet keep their raycast setting.
                    if (child.GetComponent<ProphecyDraggable>() != null)
                    {
                        child.GetComponent<Image>().raycastTarget = canMove;
                    }
                }
            }
        }

        private bool LastCardIsTypeOf(string cardType)
        {
            bool isTypeOf = false;

            // The last sibling is the slot ProphecyDoneHandler discards from. SetLastProphecySlot
            // moves ProphecySlotX to the end, and that handler walks the slots backwards,
            // discarding the first card it meets.
            Transform lastSlot = m_prophecySlots.GetChild(m_prophecySlots.childCount - 1);

            if (lastSlot.childCount > 0)
            {
                Transform card = lastSlot.GetChild(0);

                if (card.GetComponent<CardIdentity>() != null)
                {
                    // A card without CardIdentity leaves the result false.
                    if (CardHelper.GetType(card.GetComponent<CardIdentity>().Identity) == cardType)
                    {
                        isTypeOf = true;
                    }
                }
            }
            else
            {
                isTypeOf = true;
            }

            return isTypeOf;
        }

        private void CreateProphecyPopup()
        {
            m_prophecyPopup = Object.Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName("ProphecyWindow")).transform;
            m_prophecyPopup.name = "ProphecyWindow";
            // The popup is parented to the canvas's first child, the same parent the dark
            // background is shown on.
            m_prophecyPopup.SetParent(m_canvas.transform.GetChild(0));
            m_prophecyPopup.localScale = new Vector3(1f, 1f, 1f);

            m_prophecySlots = m_prophecyPopup.GetChild(0);

            RectTransform rect = m_prophecyPopup.GetComponent<RectTransform>();
            // The pivot and both anchors sit at the bottom-right corner, so ProphecyWindowPosition
            // places that corner.
            rect.pivot = new Vector2(1f, 0f);
            rect.anchorMin = new Vector2(1f, 0f);
            rect.anchorMax = new Vector2(1f, 0f);
            rect.sizeDelta = MultiResolutionConstants.ProphecyWindowSize;
            rect.position = MultiResolutionConstants.ProphecyWindowPosition;

            RectTransform slotsRect = m_prophecySlots.GetComponent<RectTransform>();
            slotsRect.anchorMin = MultiResolutionConstants.ProphecySlotsAnchorMin;
            slotsRect.anchorMax = MultiResolutionConstants.ProphecySlotsAnchorMax;
            // Zero offsets make the slot area fill exactly the span between its anchors.
            slotsRect.offsetMin = new Vector2(0f, 0f);
            slotsRect.offsetMax = new Vector2(0f, 0f);

            HorizontalLayoutGroup horizontal = m_prophecySlots.GetComponent<HorizontalLayoutGroup>();
            horizontal.padding.left = MultiResolutionConstants.ProphecySlotsLeftPadding;
            horizontal.spacing = MultiResolutionConstants.ProphecySlotsSpacing;

            // This runs before any slot is created, so it moves whichever child the prefab puts
            // first.
            m_prophecySlots.GetChild(0).localPosition += MultiResolutionConstants.ProphecyLastSlotPositionModifier;

            // The popup starts fully transparent.
            m_prophecyPopup.GetComponent<CanvasRenderer>().SetAlpha(0f);

            // For n cards, n − 1 slots are created and the prefab's ProphecySlotX becomes the
            // last. With four cards, ProphecySlot1 to ProphecySlot3 are added and ProphecySlotX is
            // moved after them.
            for (int i = 1; i <= m_cards.Count; i++)
            {
                string slotName = string.Format("ProphecySlot{0}", i);

                if (i == m_cards.Count)
                {
                    SetLastProphecySlot(slotName);
                }
                else
                {
                    CreateProphecySlot(slotName);
                }
            }

            // With three or fewer cards the slots are centred in the window.
            if (m_cards.Count <= 3)
            {
                m_prophecySlots.GetComponent<HorizontalLayoutGroup>().childAlignment = TextAnchor.MiddleCenter;
            }
        }

        private void CreateProphecySlot(string name)
        {
            Transform slotTransform = Object.Instantiate(ResourceManagement.ResourcesManager.Instance.GetPrefabByName("ProphecySlot")).transform;
            slotTransform.name = name;
            slotTransform.SetParent(m_prophecySlots);
            slotTransform.localScale = new Vector3(1f, 1f, 1f);

            LayoutElement layout = slotTransform.GetComponent<LayoutElement>();
            layout.preferredWidth = MultiResolutionConstants.MediumCardSize.x;
            layout.preferredHeight = MultiResolutionConstants.MediumCardSize.y;
        }

        private void SetLastProphecySlot(string name)
        {
            // Find searches only direct children, so ProphecySlotX must be a direct child of the
            // slot container.
            Transform lastProphecySlot = m_prophecySlots.Find("ProphecySlotX");

            lastProphecySlot.SetAsLastSibling();

            lastProphecySlot.GetComponent<RectTransform>().sizeDelta = MultiResolutionConstants.MediumCardSize;
        }

        private void CreateProphecyController()
        {
            m_prophecyController = new GameObject();
            m_prophecyController.name = "ProphecyController";
            // GameObject.Find needs an active object named Controllers in the scene.
            m_prophecyController.transform.SetParent(GameObject.Find("Controllers").transform);

            ProphecyController prophecyController = m_prophecyController.AddComponent<ProphecyController>();

            prophecyController.SetComponents(m_canvas, m_prophecyPopup, m_deck);
        }

        private void OnProphecyDone()
        {
            // Ids are collected in slot order; empty slots and children without CardIdentity are
            // skipped.
            List<CardId> cards = new List<CardId>();

            foreach (Transform slot in m_prophecySlots)
            {
                if (slot.childCount > 0)
                {
                    if (slot.GetChild(0).GetComponent<CardIdentity>() != null)
                    {
                        cards.Add(slot.GetChild(0).GetComponent<CardIdentity>().Identity);
                        // Turning off blocksRaycasts stops the cards taking pointer input while
                        // they animate away.
                        slot.GetChild(0).GetComponent<CanvasGroup>().blocksRaycasts = false;
                    }
                }
            }

            // The last collected id is the card in the discard slot, so the list must not be empty
            // here.
            if (CardHelper.IsNightmare(cards[cards.Count - 1]))
            {
                GameEventManager.DispatchIncrementNightmareCount(false);
            }

            GameEventManager.DispatchProphecyReorder(cards);

            Glower.ClearGlowers();

            m_prophecyDone = true;

            // Places the popup a fixed distance below the top of the canvas's first child. With 10
            // children it goes to index 8, or to index 7 in the tutorial.
            int windowsIndex = Common.GameSettings.Instance.IsTutorial ? 3 : 2;
            m_prophecyPopup.SetSiblingIndex(m_canvas.transform.GetChild(0).childCount - windowsIndex);

            m_discard.parent.GetComponent<DropZone>().CanClickZone = false;

            // ProphecyDoneHandler is started here and becomes the current sub-handler.
            ProphecyDone();

            if (Common.GameSettings.Instance.IsTutorial)
            {
                // Input is turned off first; Object.Destroy removes the controller at the end of
                // the frame.
                m_prophecyController.GetComponent<ProphecyController>().SetUserInput(false);
                Object.Destroy(m_prophecyController);
            }
        }

        private void ProphecyDraw()
        {
            // When the draw finishes, OnSubProphecyEventHandled checks whether every drawn card is
            // a door.
            m_subProphecyEventHandler = new ProphecyDrawHandler(m_deck, m_discard, m_cards, m_prophecySlots, m_isLastCard, StartCoroutine);
            m_subProphecyEventHandler.Execute(OnSubProphecyEventHandled);

            // In landscape the hand tilts to 7° over 1.5 s; in other orientations it shifts by
            // 0.05 through MoveHandFromWindow. ProphecyDone reverses each of these, using 0° and
            // −0.05.
            if (Common.DeviceInfo.Instance.Orientation == Common.Orientation.Landscape)
            {
                this.StartCoroutine(InclineHandForProphecy(false));
            }
            else
            {
                this.StartCoroutine(MoveHandFromWindow(m_hand, 0.05f, INCLINATE_ANIMATION_TIME));
            }


            SoundManager.Instance.PlaySound(SoundId.ProphecyBackground);
        }

        private void ProphecyDone()
        {
            m_subProphecyEventHandler = new ProphecyDoneHandler(m_deck, m_discard, m_prophecySlots, this.StartCoroutine);
            m_subProphecyEventHandler.Execute(OnSubProphecyEventHandled);

            SoundManager.Instance.StopSound(2.5f);

            if (Common.DeviceInfo.Instance.Orientation == Common.Orientation.Landscape)
            {
                this.StartCoroutine(InclineHandForProphecy(true));
            }
            else
            {
                this.StartCoroutine(MoveHandFromWindow(m_hand, -0.05f, INCLINATE_ANIMATION_TIME));
            }
        }

        private void OnSubProphecyEventHandled()
        {
            // A finished done handler closes the popup; a finished draw handler checks whether
            // only doors were drawn.
            if (m_subProphecyEventHandler is ProphecyDoneHandler)
            {
                this.StartCoroutine(EndProphecyEvent());
            }

            if (m_subProphecyEventHandler is ProphecyDrawHandler)
            {
                VerifyIfAllDoors();
            }

            // Clearing the field lets Update resume glow and clickability handling after the draw.
            if (m_subProphecyEventHandler != null)
            {
                m_subProphecyEventHandler.Dispose();
                m_subProphecyEventHandler = null;
            }
        }

        private void VerifyIfAllDoors()
        {
            bool allDoors = true;

            // An empty card list counts as all doors.
            foreach (CardId id in m_cards)
            {
                if (!CardHelper.IsDoor(id))
                {
                    allDoors = false;
                    break;
                }
            }

            // With only doors drawn there is nothing to reorder. Dragging is disabled on each
            // slot's card and the event ends at once, without ProphecyDoneHandler.
            if (allDoors)
            {
                foreach (Transform slot in m_prophecySlots)
                {
                    slot.GetChild(0).GetComponent<ProphecyDraggable>().enabled = false;
                }

                this.EventHandled();
            }
        }

        private IEnumerator EndProphecyEvent()
        {
            // The background fade is started without waiting; the coroutine ends once the popup
            // has closed.
            this.StartCoroutine(HideDarkbackground(FADING_ANIMATION_TIME));
            yield return this.StartCoroutine(ClosePopup(m_prophecyPopup, 0.5f));
        }

        private IEnumerator InclineHandForProphecy(bool down)
        {
            // Starting from the current rotation lets a call blend smoothly from wherever the hand
            // is.
            Quaternion startRot = m_hand.rotation;
            float value = down ? 0f : INCLINATION_VALUE;
            Quaternion endRot = Quaternion.Euler(0f, 0f, value);

            float startTime = Time.time;
            while (Time.time - startTime <= INCLINATE_ANIMATION_TIME)
            {
                // timeValue runs from 0 toward 1: at 0.75 s of 1.5 s it is 0.5, halfway to the
                // target tilt.
                float timeValue = (Time.time - startTime) / INCLINATE_ANIMATION_TIME;

                m_hand.rotation = Quaternion.Lerp(startRot, endRot, timeValue);

                yield return null;
            }
            // The loop can stop just short of the end, so the exact target rotation is set last.
            m_hand.rotation = endRot;
        }

        #endregion
    }
}
