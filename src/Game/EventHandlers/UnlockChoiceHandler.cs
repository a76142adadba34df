/*
 * Runs the choice of whether to unlock a door drawn from the deck. The constructor builds a hidden
 * popup. Execute then animates the door card out of the deck into a placeholder inside that popup
 * and makes the card draggable. While the player drags, Update makes the side the door has crossed
 * glow: the matching key card in hand, or the limbo pile. It also shakes the key's hand slot or
 * bounces the blackhead figures, harder the further the door is from the window. The decision
 * arrives through GameEventManager.OnChoseDoorUnlock, which dispatches the key's id or CardId.None
 * and closes the popup. Update treats a destroyed window as the end of the event: it hides the
 * blackheads, clears glows and calls the completion delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Game.GameCommon;
using Game.Controllers.Tutorial;
using Common.Sound;
using Common.MultiResolution;
using Common;
using ResourceManagement;
using System.Text.RegularExpressions;

namespace Game.EventHandlers
{
    public class UnlockChoiceHandler : WindowEventHandler
    {
        #region Constants; fields and Events

        /// <summary>
        /// Seconds the door card takes to fly from the deck to the popup placeholder.
        /// </summary>
        private const float CARD_ANIMATION_TIME = 1.3f;
        /// <summary>
        /// Fade-in time for the popup; closing uses this plus 0.3 s, so 0.6 s.
        /// </summary>
        private const float POPUP_FADING_TIME = 0.3f;

        /// <summary>
        /// First child of the canvas; the popup is parented here, and "LeftCorner" and the tutorial
        /// button are looked up under it.
        /// </summary>
        Transform m_gameElements;

        Transform m_deck;
        Transform m_hand;
        Transform m_discard;
        Transform m_limbo;

        Transform m_doorElement;
        Transform m_keyElement;

        Transform m_unlockChoiceWindow;

        Transform m_keySymbol;
        Transform m_limboSymbol;

        Transform m_doorPlaceHolder;

        /// <summary>
        /// Holds the same heads as m_blackheads, filled in the same loop; Update walks this list
        /// and reads or writes flags in the dictionary.
        /// </summary>
        List<Transform> m_blackheadKeys;
        /// <summary>
        /// Per head, true while an AnimateBlackHead coroutine is running for it, so Update never
        /// starts a second bounce on the same head.
        /// </summary>
        Dictionary<Transform, bool> m_blackheads;

        GameObject m_unlockChoiceController;

        /// <summary>
        /// Identity given to the created door card; its colour decides which hand card counts as
        /// the key.
        /// </summary>
        CardId m_doorId = CardId.None;
        /// <summary>
        /// Rotation of the key's hand slot, captured in SetRelatedKey; ShakeElement snaps back to
        /// it after each shake.
        /// </summary>
        Quaternion m_baseRotationValue;

        /// <summary>
        /// Flipped after every shake, so consecutive shakes tilt in opposite directions.
        /// </summary>
        bool m_alternance = true;
        /// <summary>
        /// True for the whole duration of a shake; while set, Update starts neither a new shake nor
        /// new blackhead bounces.
        /// </summary>
        bool m_animating = false;
        /// <summary>
        /// Set only at the very end of AnimateDoorDraw, after the key has been found; until then
        /// Update gives no drag feedback.
        /// </summary>
        bool m_canDrag = false;
        /// <summary>
        /// Tracks whether a glow is spawned, so a glow is spawned once on entering a side and
        /// cleared once on returning to the middle.
        /// </summary>
        bool m_isGlowing;
        /// <summary>
        /// Forwarded to ShowCardBackOnDeck when the door's back is shown on the deck.
        /// </summary>
        bool m_isLastCard = false;

        #endregion

        #region Initialization and Dispose

        /// <summary>
        /// Builds the popup immediately, but keeps it inactive and transparent until Execute. It
        /// shows every child of LeftCorner's first child and registers each as an idle blackhead.
        /// It also subscribes to the choice and discard-pile events.
        /// </summary>
        public UnlockChoiceHandler(Canvas canvas, Transform hand,
            Transform deck, Transform discard, Transform limbo, 
            CardId doorId, bool isLastCard, StartCoroutineDelegate startCoroutine) :
            base(startCoroutine)
        {
            m_canvas = canvas;
            // Assumes the canvas has at least one child.
            m_gameElements = canvas.transform.GetChild(0);

            m_deck = deck;
            m_hand = hand;
            m_discard = discard;
            m_limbo = limbo;

            m_doorId = doorId;
            m_isLastCard = isLastCard;

            CreateUnlockChoiceWindow();

            // Initialize blackheads
            m_blackheads = new Dictionary<Transform, bool>();
            m_blackheadKeys = new List<Transform>();
            foreach (var item in m_gameElements.Find("LeftCorner").GetChild(0))
            {
                Transform head = (Transform)item;

                // Make visible
                head.gameObject.SetActive(true);

                m_blackheads.Add(head, false);
                m_blackheadKeys.Add(head);
            }

            //Add listeners
            GameEventManager.OnChoseDoorUnlock += OnChoseToUnlock;
            GameEventManager.OnShowDiscardPile += OnShowDiscardPile;

            //add the controller in tutorial mode
            if (Common.GameSettings.Instance.IsTutorial)
            {
                // Must come after CreateUnlockChoiceWindow, because the controller is handed the
                // window.
                CreateUnlockChoiceController();

                //remove a listener as the doorChoice Controller will dispatch the discard pile notification
                GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
            }
        }

        /// <summary>
        /// Unsubscribes both handlers; in tutorial mode OnShowDiscardPile is already removed, and
        /// removing an absent delegate from a C# event does nothing.
        /// </summary>
        public override void Dispose()
        {
            GameEventManager.OnChoseDoorUnlock -= OnChoseToUnlock;
            GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
        }

        #endregion

        #region IEventHandler methods

        /// <summary>
        /// Only starts the entry animation; dragging and the decision are handled later by Update
        /// and OnChoseToUnlock.
        /// </summary>
        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;

            StartCoroutine(AnimateDoorDraw());
        }

        public override void Update()
        {
            // Lets a nested handler, if one is set, run its per-frame logic first.
            if (m_subEventHandler != null)
                m_subEventHandler.Update();

            // if unlock choice window does not exist, window processing has completed
            if (m_unlockChoiceWindow == null)
            {
                if (EventHandled != null)
                {
                    GameEventManager.DispatchWindowAnimationDone();

                    // Disable blackheads
                    foreach (Transform item in m_blackheadKeys)
                    {
                        item.gameObject.SetActive(false);
                    }
                    Glower.ClearGlowers();

                    EventHandled();
                }
            }
            // else actions depends of if the card can drag or not
            else if (m_canDrag)
            {
                // Side detection uses only x. A door to the right of the key symbol glows the key
                // card, and one left of the limbo symbol glows the limbo pile. Between the two
                // symbols, any glow is removed.
                if (m_doorElement.position.x > m_keySymbol.position.x)
                {
                    if (!m_isGlowing)
                    {
                        Glower.Spawn(m_keyElement, GlowerType.Card, ClickableGlowType.None);
                        m_isGlowing = true;
                    }
                }
                else if (m_doorElement.position.x < m_limboSymbol.position.x)
                {
                    if (!m_isGlowing)
                    {
                        Glower.Spawn(m_limbo, GlowerType.Limbo, ClickableGlowType.None);
                        m_isGlowing = true;
                    }
                }
                else
                {
                    if (m_isGlowing)
                    {
                        Glower.ClearGlowers();
                        m_isGlowing = false;
                    }
                }

                // Signed horizontal offset of the door from the window's position. Positive shakes
                // the key's slot with that strength, and negative bounces every idle blackhead
                // with the offset's magnitude. Exactly zero does nothing.
                float difference = m_doorElement.position.x - m_unlockChoiceWindow.position.x;
                if (!m_animating)
                {
                    // Check if animation is playing
                    if (difference > 0)
                    {
                        StartCoroutine(ShakeElement(m_keyElement.parent, difference));
                    }
                    else if (difference < 0)
                    {
                        foreach (Transform item in m_blackheadKeys)
                        {
                            if (m_blackheads[item] == false)
                            {
                                // Gives each head a slightly different strength (±15%) so they do
                                // not jump in unison.
                                float randomNum = UnityEngine.Random.Range(0.85f, 1.15f);
                                StartCoroutine(AnimateBlackHead(item, -difference * randomNum));
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region methods used in the update method

        // Animate Element
        IEnumerator ShakeElement(Transform element, float difference)
        {
            // The tilt angle is the offset as a fraction of screen width times 30°, and each half
            // of the shake lasts 0.18 s minus offset/(5·width). For example, on a 1000-wide screen
            // an offset of 200 gives a 6° tilt and 0.14 s per half, so bigger drags shake harder
            // and faster.
            m_animating = true;

            // Calculate rotation variation
            float shakingAngle = difference / DeviceInfo.Instance.ScreenSize.x * 30f * (m_alternance ? 1 : -1);
            float rotationSpeed = 0.18f - (difference / (5 * DeviceInfo.Instance.ScreenSize.x));

            // Create rotation animation
            Quaternion startRotation = element.rotation;
            Quaternion endRotation = element.rotation * Quaternion.Euler(0f, 0f, shakingAngle);

            // Count animation time
            float startTime = Time.time;
            while (Time.time - startTime <= rotationSpeed)
            {
                float timeValue = (Time.time - startTime) / rotationSpeed;
                element.rotation = Quaternion.Lerp(startRotation, endRotation, timeValue);
                yield return null;
            }

            // Create rotation animation
            startRotation = endRotation;
            // The return half rotates back by the same angle from wherever the first half ended.
            endRotation = element.rotation * Quaternion.Euler(0f, 0f, -shakingAngle);

            // Count animation time
            startTime = Time.time;
            while (Time.time - startTime <= rotationSpeed)
            {
                float timeValue = (Time.time - startTime) / rotationSpeed;
                element.rotation = Quaternion.Lerp(startRotation, endRotation, timeValue);
                yield return null;
            }

            // Reset to base rotation value
            element.rotation = m_baseRotationValue;
            // Clearing m_animating lets Update start the next shake on the following frame, so
            // shakes repeat for as long as the door stays right of centre.
            m_alternance = !m_alternance;
            m_animating = false;
        }

        // Animate Blackheads
        IEnumerator AnimateBlackHead(Transform head, float difference)
        {
            // Flag set before the random 0–0.2 s delay, so Update cannot queue another bounce for
            // this head during the wait.
            m_blackheads[head] = true;
            yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 0.2f));

            // Calculate times variation, distance and screen size
            // The smaller the difference, the faster the animation
            float timeVariation = 1.5f - (difference / (DeviceInfo.Instance.ScreenSize.x * 0.7f));

            // Calculate new path height for larger screens
            float screenSizeVariation = DeviceInfo.Instance.ScreenSize.y / (DeviceInfo.Instance.REFERENCE_SCREEN_SIZE.y / 2.6f);

            // The smaller the difference, the closer the head stays to base position
            float distanceVariation = (7 + (difference / (DeviceInfo.Instance.ScreenSize.x * 0.08f))) * screenSizeVariation;
            // Create bounce animation
            Vector3 startPosition = head.position;
            // Worked example on a 1000-wide screen with an offset of 350: duration = 1.5 − 350/700
            // = 1.0 s. Height = (7 + 350/80) × (screen height ÷ (reference height / 2.6)) = 11.375
            // × 2.6 ≈ 29.6 when the screen height equals the reference. So a bigger offset gives a
            // higher and shorter hop.
            Vector3 endPosition = head.position + new Vector3(0, 1, 0) * distanceVariation;

            // Count animation time
            float startTime = Time.time;
            while (Time.time - startTime <= timeVariation)
            {
                float timeValue = (Time.time - startTime) / timeVariation;
                // Bounce turns linear progress into a jump factor that is 0 at both ends, so the
                // head rises and comes back down within one animation.
                head.position = Vector3.Lerp(startPosition, endPosition, Bounce(timeValue));
                yield return null;
            }

            // Reset to base position
            head.position = startPosition;
            // Clearing the flag lets Update bounce this head again on a later frame.
            m_blackheads[head] = false;
        }
        /// <summary>
        /// |sin(π(x+1)²)|·(1−x): several humps that shrink toward x = 1. For example, x = 0.5 gives
        /// about |sin(7.07)|·0.5 ≈ 0.35.
        /// </summary>
        float Bounce(float x)
        {
            return Mathf.Abs(Mathf.Sin(3.14f * (x + 1) * (x + 1)) * (1 - x));
        }

        #endregion

        #region Build Unlock Choice Window methods

        /// <summary>
        /// Instantiates the popup prefab under the game elements, stretched over 10–90% of the
        /// parent's width and 50–60% of its height with zero offsets. Children are read by index: 0
        /// is the key symbol, 1 the limbo symbol, 2 and 3 extra elements, and 4 the door
        /// placeholder. Called from the constructor.
        /// </summary>
        public void CreateUnlockChoiceWindow()
        {
            // Create GameObject
            m_unlockChoiceWindow = UnityEngine.Object.Instantiate
                (ResourcesManager.Instance.GetPrefabByName("UnlockDoorChoice")).transform;
            m_unlockChoiceWindow.name = "UnlockDoorChoice";
            m_unlockChoiceWindow.SetParent(m_gameElements);
            m_unlockChoiceWindow.localScale = new Vector3(1, 1, 1);
            RectTransform recTrans = m_unlockChoiceWindow.GetComponent<RectTransform>();
            recTrans.anchorMin = new Vector2(0.1f, 0.5f);
            recTrans.anchorMax = new Vector2(0.9f, 0.6f);
            recTrans.offsetMax = new Vector2(0, 0);
            recTrans.offsetMin = new Vector2(0, 0);

            // Get elements inside w
            m_keySymbol = m_unlockChoiceWindow.GetChild(0);
            m_limboSymbol = m_unlockChoiceWindow.GetChild(1);
            // Children 2 and 3 stay hidden until the popup has faded in, and are hidden again once
            // a choice is made.
            m_unlockChoiceWindow.GetChild(2).gameObject.SetActive(false);
            m_unlockChoiceWindow.GetChild(3).gameObject.SetActive(false);
            m_doorPlaceHolder = m_unlockChoiceWindow.GetChild(4);

            //correct the size of the door placeholder ob the card size  
            RectTransform doorPlaceHolderTrans = m_doorPlaceHolder.GetComponent<RectTransform>();
            // Sized to a large card, so the door card lands in a slot that matches its size.
            doorPlaceHolderTrans.sizeDelta = MultiResolutionConstants.LargeCardSize;

            //set window transparent
            m_unlockChoiceWindow.GetComponent<CanvasGroup>().alpha = 0;
            // Stays inactive and transparent until AnimateDoorDraw reveals it.
            m_unlockChoiceWindow.gameObject.SetActive(false);
        }

        /// <summary>
        /// Tutorial-only helper object. It requires a scene object named "Controllers", and
        /// receives the canvas, the popup and the hand.
        /// </summary>
        private void CreateUnlockChoiceController()
        {
            m_unlockChoiceController = new GameObject();
            m_unlockChoiceController.name = "UnlockChoiceController";

            m_unlockChoiceController.transform.SetParent(GameObject.Find("Controllers").transform);

            UnlockChoiceController ucc = m_unlockChoiceController.AddComponent<UnlockChoiceController>();

            ucc.SetComponents(m_canvas,m_unlockChoiceWindow, m_hand);
        }

        #endregion

        #region  Start animation methods

        // Animation when user has a door in deck
        IEnumerator AnimateDoorDraw()
        {
            // Create door card back and show in deck
            CreateCardBack(); // + Variables
            // Entry sequence: the door's back appears on the deck, then the deck count is updated.
            // Next the card flies face-up to the placeholder and the background darkens. Finally
            // the popup fades in and the card becomes draggable.
            yield return StartCoroutine(ShowCardBackOnDeck(m_doorElement, m_isLastCard, 0.2f));

            GameEventManager.DispatchIncrementDeckCount(false);

            // Door gets dropped in card spot
            m_doorPlaceHolder.SetParent(m_doorPlaceHolder.parent.parent);

            // Move door to popup
            SoundManager.Instance.PlayDelayed(SoundId.DoorDraw, 0.2f);
            // Before this, the placeholder was moved from the inactive window to the window's
            // parent so it is active as a flight target. The face flip runs alongside the move;
            // only the move is awaited.
            StartCoroutine(SwitchCardSideToFront(m_doorElement, GetSpriteById(m_doorId)));
            yield return StartCoroutine(MoveCardToDestination(m_doorElement, m_doorPlaceHolder, CARD_ANIMATION_TIME));

            // Show dark background
            StartCoroutine(ShowDarkbackground(m_gameElements, -1));

            // Put card on top of the rest and show unlock choice window
            m_doorElement.parent.SetAsLastSibling();
            // Sibling order puts the door's parent, then the popup, on top; in tutorial mode the
            // previous-message button is raised above both.
            m_unlockChoiceWindow.SetAsLastSibling();
            if(Common.GameSettings.Instance.IsTutorial)
                m_gameElements.Find("TutorialPreviousMessageButton").SetAsLastSibling();
            m_unlockChoiceWindow.gameObject.SetActive(true);

            yield return StartCoroutine(ShowPopup(m_unlockChoiceWindow, POPUP_FADING_TIME));

            // Make elements of unlock window visible
            m_unlockChoiceWindow.GetChild(2).gameObject.SetActive(true);
            // The two extra children are activated but made fully transparent through their
            // CanvasRenderer.
            m_unlockChoiceWindow.GetChild(3).gameObject.SetActive(true);
            m_unlockChoiceWindow.GetChild(2).GetComponent<CanvasRenderer>().SetAlpha(0);
            m_unlockChoiceWindow.GetChild(3).GetComponent<CanvasRenderer>().SetAlpha(0);

            // Enable discard zone interaction
            m_discard.parent.GetComponent<DropZone>().CanClickZone = true;

            GameEventManager.DispatchWindowAnimationDone();

            // With the popup now shown, the placeholder goes back inside the window.
            m_doorPlaceHolder.SetParent(m_unlockChoiceWindow);

            // Add to door card handler for drag
            m_doorElement.gameObject.AddComponent<UnlockChoiceDraggable>();

            //Set the related key
            SetRelatedKey();

            // Enable things to work
            m_canDrag = true;
        }

        /// <summary>
        /// Builds the door card from the generic card prefab, tags it with m_doorId and places it
        /// at the deck origin with the deck's scale. It removes HandDraggable so the usual hand
        /// dragging does not apply.
        /// </summary>
        void CreateCardBack()
        {
            GameObject go = UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("Card"));
            go.AddComponent<CardIdentity>().Identity = m_doorId;    // Set identity
            go.name = "DoorToUnlock";
            m_doorElement = go.transform;
            m_doorElement.SetParent(m_deck);                    // Set parent
            m_doorElement.localPosition = new Vector2(0, 0);    // Reset position
            m_doorElement.localScale = m_doorElement.parent.localScale; // For scale
            UnityEngine.Object.Destroy(m_doorElement.GetComponent<HandDraggable>());   // Remove drag and drop
        }

        #endregion

        #region OnChoseToUnlock Methode
        /// <summary>
        /// Called throug the on on GameEventManager Call
        /// </summary>
        /// <param name="choice">if true, the user will unlockup</param>
        public void OnChoseToUnlock(Boolean choice)
        {
            // Glows are cleared and the discard zone stops accepting clicks before the result is
            // dispatched. A true choice sends the matched key's identity, and false sends
            // CardId.None.
            Glower.ClearGlowers();

            m_discard.parent.GetComponent<DropZone>().CanClickZone = false;

            // Dispatch corrct choice
            CardId choiceCardId = choice ? m_keyElement.GetComponent<CardIdentity>().Identity : CardId.None;
            GameEventManager.DispatchUnlockChoice(choiceCardId);
            m_unlockChoiceWindow.GetChild(2).gameObject.SetActive(false);
            m_unlockChoiceWindow.GetChild(3).gameObject.SetActive(false);

            //Close the Popup
            StartCoroutine(ClosePopup(m_unlockChoiceWindow, POPUP_FADING_TIME + 0.3f));

            // Turn off dark background
            StartCoroutine(HideDarkbackground(0.3f));

            //Remove the draggable component
            UnityEngine.Object.Destroy(m_doorElement.GetComponent<UnlockChoiceDraggable>());

            // Turn off tutorial script if tutorial
            if (Common.GameSettings.Instance.IsTutorial)
                UnityEngine.Object.Destroy(m_unlockChoiceController);
        }
        #endregion

        #region utilities
        /// <summary>
        /// This method search the keay related to the card
        /// </summary>
        public void SetRelatedKey()
        {
            // Scans hand slots in order, taking each slot's first child as its card; the first key
            // whose colour matches the door wins. If no slot matches, m_keyElement and
            // m_baseRotationValue are left unchanged.
            foreach (Transform child in m_hand)
            {
                if (child.childCount > 0)
                {
                    Transform keyCard = child.GetChild(0);

                    if (IsKeyOfDoor(keyCard))
                    {
                        m_baseRotationValue = keyCard.parent.rotation;
                        m_keyElement = keyCard;
                        return;
                    }
                }
            }
        }

        private bool IsKeyOfDoor(Transform card)
        {
            // A card matches when it is a key and its colour equals the door's colour.
            return CardHelper.IsKey(card) && CardHelper.GetColor(card.GetComponent<CardIdentity>().Identity) == CardHelper.GetColor(m_doorId);
        }

        private Sprite GetSpriteById(CardId doorId)
        {
            // Removes every digit from the enum name, so door ids whose names differ only in
            // digits load the sprite from the same prefab.
            String name = Regex.Replace(doorId.ToString(), @"[\d]", string.Empty);
            return ResourcesManager.Instance.GetPrefabByName(name).GetComponent<UnityEngine.UI.Image>().sprite;
        }
        #endregion
    }
}
