/*
 * Drives the nightmare event window. The constructor builds the hidden window and its components
 * from prefabs, greys out the choices that are not available, and subscribes to the game's
 * selection and kill events. Execute starts a coroutine chain: the triggering card flies along a
 * curve to the window position, grows to window size and is swapped for the window popup, then the
 * two arms animate in and the choice icons fade in. Picking a choice clears the glows and
 * highlights the matching targets (key cards in hand, opened doors, the hand or the deck). Any
 * kill event plays the reverse sequence and destroys the window, after which Update reports
 * completion.
 */
using Common;
using Common.Sound;
using Common.MultiResolution;
using Common.Tutoral;
using System.Collections;
using System.Collections.Generic;
using Game.Controllers.Tutorial;
using Game.GameCommon;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Game.EventHandlers
{
    public class NightmareHandler : WindowEventHandler
    {
        private const float WAIT_TIME = 0.2f;

        /// <summary>
        /// Durations in seconds for the intro phases: the curved flight, the grow-to-window
        /// scaling, the arm entrance and the choice fade.
        /// </summary>
        private const float CURVED_TRANSITION_TIME = 1f;
        private const float SCALING_TRANSITION_TIME = 0.75f;
        private const float ARM_ANIMATION_TIME = 1f;
        private const float BUTTON_FADE_IN_TIME = 1f;

        /// <summary>
        /// One duration shared by the kill phases: arm retreat, hand move, dark background hide and
        /// window shrink all run for this long.
        /// </summary>
        private const float KILL_ANIMATION_TIME = 1.2f;
        /// <summary>
        /// Nearly instant, so the swap from the flying card to the real window popup happens within
        /// a frame or two.
        /// </summary>
        private const float POPUP_FADING_TIME = 0.01f;

        /// <summary>
        /// Marks a disabled choice. Update compares the image colour against this exact value to
        /// decide whether a button may be re-enabled, so DisableZone must assign this same colour.
        /// </summary>
        private readonly Color TRANSPARENT_GRAY = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        /// <summary>
        /// The card that triggered the nightmare; it is reparented, given the window sprite,
        /// resized and finally closed through ClosePopup.
        /// </summary>
        private Transform m_card;
        private Transform m_hand;
        private Transform m_deck;
        private Transform m_discard;
        /// <summary>
        /// Door slots; only those whose image alpha is exactly 1 become selectable in
        /// CreateDoorSelector.
        /// </summary>
        private Transform[] m_openedDoors;
        /// <summary>
        /// Update treats this becoming null (a destroyed Unity object compares equal to null) as
        /// the signal that the whole event has finished.
        /// </summary>
        private Transform m_nightmareWindow;
        private Transform m_nightmareComponents;
        private Transform m_nightmareChoices;
        private Transform m_nightmareUpperArm, m_nightmareLowerArm;
        /// <summary>
        /// Created only in tutorial mode and destroyed again in KillNightmare.
        /// </summary>
        private GameObject m_nightmareController;
       
        /// <summary>
        /// Looked up by child name under the Choices object in SetNightmareButtons.
        /// </summary>
        private NightmareButton m_handButton, m_deckButton, m_doorButton, m_keyButton;
        /// <summary>
        /// There is no hand image, because the hand choice is never disabled by
        /// SetChoiceConditions.
        /// </summary>
        private Image m_deckImage, m_doorImage, m_keyImage;

        /// <summary>
        /// conditions must hold at least three entries, read as key, door and deck availability in
        /// that order. The hand choice has no entry and is always offered.
        /// </summary>
        public NightmareHandler(Canvas canvas, Transform card, Transform hand, Transform deck, Transform discard, Transform[] openedDoors,
                                List<bool> conditions, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            m_canvas = canvas;
            m_card = card;
            m_hand = hand;
            m_deck = deck;
            m_openedDoors = openedDoors;
            m_discard = discard;

            // Order matters. The window needs m_hand for its sibling index, and
            // SetChoiceConditions uses the buttons and images that CreateNightmareComponents looks
            // up.
            CreateNightmareWindow();
            CreateNightmareComponents();
            SetChoiceConditions(conditions);

            // Each selection event clears existing glows and spawns glows on the matching targets.
            GameEventManager.OnSelectKey += OnSelectKey;
            GameEventManager.OnSelectDoor += OnSelectDoor;
            GameEventManager.OnSelectHand += OnSelectHand;
            GameEventManager.OnSelectDeck += OnSelectDeck;

            // All four kill events go to the same handler, so which choice ended the nightmare
            // makes no difference to the animation.
            GameEventManager.OnKillWithKey += OnKillNightmare;
            GameEventManager.OnKillWithDoor += OnKillNightmare;
            GameEventManager.OnKillWithHand += OnKillNightmare;
            GameEventManager.OnKillWithDeck += OnKillNightmare;
            GameEventManager.OnShowDiscardPile += OnShowDiscardPile;

            if (GameSettings.Instance.IsTutorial)
            {
                CreateNightmareController();

                int progress = GameSettings.Instance.TutorialFlowProgress;

                // At these tutorial progress values, the first selection shows a one-time guidance
                // message, and OnShowDiscardPile is unsubscribed again so that event is not
                // handled during these steps.
                if (progress == 18 || progress == 19)
                {
                    // ShowConfirmChoiceMessage removes itself from all four events after it first
                    // runs, so only the first pick shows the message.
                    GameEventManager.OnSelectKey += ShowConfirmChoiceMessage;
                    GameEventManager.OnSelectDoor += ShowConfirmChoiceMessage;
                    GameEventManager.OnSelectHand += ShowConfirmChoiceMessage;
                    GameEventManager.OnSelectDeck += ShowConfirmChoiceMessage;
                    GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
                }
                else if (progress == 32 || progress == 33)
                {
                    GameEventManager.OnSelectDeck += ShowConfirmDeckMessage;
                    GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
                }
                else if (progress == 35 || progress == 36)
                {
                    GameEventManager.OnSelectHand += ShowConfirmHandMessage;
                    GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
                }
            }
        }

        /// <summary>
        /// Removes every subscription, including the tutorial ones. Removing a handler that was
        /// never added leaves a C# event unchanged, so the unconditional removals are harmless
        /// outside the tutorial. No GameObjects are destroyed here.
        /// </summary>
        public override void Dispose()
        {
            GameEventManager.OnSelectKey -= OnSelectKey;
            GameEventManager.OnSelectDoor -= OnSelectDoor;
            GameEventManager.OnSelectHand -= OnSelectHand;
            GameEventManager.OnSelectDeck -= OnSelectDeck;

            GameEventManager.OnKillWithKey -= OnKillNightmare;
            GameEventManager.OnKillWithDoor -= OnKillNightmare;
            GameEventManager.OnKillWithHand -= OnKillNightmare;
            GameEventManager.OnKillWithDeck -= OnKillNightmare;
            GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;

            GameEventManager.OnSelectKey -= ShowConfirmChoiceMessage;
            GameEventManager.OnSelectDoor -= ShowConfirmChoiceMessage;
            GameEventManager.OnSelectHand -= ShowConfirmChoiceMessage;
            GameEventManager.OnSelectDeck -= ShowConfirmChoiceMessage;
            GameEventManager.OnSelectDeck -= ShowConfirmDeckMessage;
            GameEventManager.OnSelectHand -= ShowConfirmHandMessage;
        }

        /// <summary>
        /// The stored callback is not invoked by the coroutine; Update calls it once the window
        /// object has been destroyed.
        /// </summary>
        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;
            StartCoroutine(AnimateNightmare());
        }

        public override void Update()
        {
            // A sub handler, if one is set, is ticked first every frame.
            if(m_subEventHandler != null)
            {
                m_subEventHandler.Update();
            }
            // After AnimateNightmareKill destroys the window, this branch dispatches the
            // animation-done event and invokes the stored callback.
            if (m_nightmareWindow == null)
            {
                if (EventHandled != null)
                {
                    GameEventManager.DispatchWindowAnimationDone();
                    EventHandled();
                }
            }
            else if (m_nightmareComponents != null)
            {
                // The hand button always follows canClickPopup. The other buttons follow it only
                // while they are not greyed out, so disabled choices stay disabled.
                m_handButton.enabled = canClickPopup;

                if (m_keyImage.color != TRANSPARENT_GRAY)
                {
                    m_keyButton.enabled = canClickPopup;
                }
                if (m_deckImage.color != TRANSPARENT_GRAY)
                {
                    m_deckButton.enabled = canClickPopup;
                }
                if (m_doorImage.color != TRANSPARENT_GRAY)
                {
                    m_doorButton.enabled = canClickPopup;
                }
            }
        }

        /// <summary>
        /// Timeline: a 0.25 s pause, then the 1 s curved flight plus the 0.75 s scaling, then the
        /// popup swap. After that the arms start, and 0.5 s later the hand moves; once the hand
        /// move finishes, the choices fade in over 1 s.
        /// </summary>
        private IEnumerator AnimateNightmare()
        {
            // Wait a little before showing the window.
            yield return StartCoroutine(WaitFor(0.25f));

            // Play nightmare revealing sound.
            SoundManager.Instance.PlaySound(SoundId.NightmareAppear);
            // Runs alongside the flight without being awaited. After 0.8 s of the 1 s curve it
            // moves the card to the hand's sibling index in draw order.
            StartCoroutine(ChangeWindowSiblingIndex());

            // Move card from start to Nightmare window.
            yield return StartCoroutine(WindowTransitionMove());

            // Play nightmare background sound.
            SoundManager.Instance.PlaySound(SoundId.NightmareBackground);
            
            // The window is shown first and the card closed second, so there is no frame where
            // neither is visible.
            yield return StartCoroutine(ShowPopup(m_nightmareWindow, POPUP_FADING_TIME));
            StartCoroutine(ClosePopup(m_card, POPUP_FADING_TIME));
            // Activated before the arms animate, because AnimateArm only activates the arm objects
            // themselves, which sit under this parent.
            m_nightmareComponents.gameObject.SetActive(true);

            // Animate arms
            StartCoroutine(AnimateArm(m_nightmareLowerArm));
            // Neither arm coroutine is awaited; the following 0.5 s wait lets them get partway in
            // before the hand moves.
            StartCoroutine(AnimateArm(m_nightmareUpperArm));

            yield return StartCoroutine(WaitFor(0.5f));
            // The hand is shifted with an offset of 0.075 over 0.5 s; KillNightmare later moves it
            // back with the negated offset.
            yield return StartCoroutine(MoveHandFromWindow(m_hand, 0.075f, 0.5f));
            
            // Show the choices from the nightmare.
            yield return StartCoroutine(FadeNightmareChoices(0f, 1f));

            // The cards in the dropzone are now clickable.
            m_discard.parent.GetComponent<DropZone>().CanClickZone = true;

            // Only announces that the intro animation is done. The event itself stays open until a
            // kill event destroys the window.
            GameEventManager.DispatchWindowAnimationDone();
        }

        /// <summary>
        /// Frame-based wait using Time.time. Because the test is &lt;=, it yields at least one
        /// frame even for a zero time.
        /// </summary>
        private IEnumerator WaitFor(float time)
        {
            float startTime = Time.time;
            while (Time.time - startTime <= time)
            {
                yield return null;
            }
        }

        /// <summary>
        /// The placeholder is an invisible rect with the window's final position and size; it is
        /// the target for both the flight and the scaling, and it is destroyed at the end.
        /// </summary>
        private IEnumerator WindowTransitionMove()
        {
            Transform placeholder = CreateNightmarePlaceHolder();
            // Started on the canvas's first child and not awaited, so the background darkens while
            // the card flies.
            StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0), 5));
            yield return StartCoroutine(CurvedNightmareAnimation(placeholder));

            // From here on the flying card looks like the window, so the scaling phase reads as
            // the window opening.
            m_card.GetComponent<Image>().sprite = ResourcesManager.Instance.GetSpriteByName("NightmareWindow");
            m_card.GetComponent<Image>().preserveAspect = false;
            m_card.rotation = new Quaternion(0,0,0,0);
            RectTransform cardRect = m_card.GetComponent<RectTransform>();
            RectTransform endRect = placeholder.GetComponent<RectTransform>();
            // Read after the flight, which lerps the size toward zero, so the card grows from
            // nearly nothing to the window size.
            Vector2 startsize = cardRect.rect.size;
            // One below the hand in sibling order, so the growing window is drawn behind the hand.
            m_card.SetSiblingIndex(m_hand.GetSiblingIndex()-1);

            float timeValue = 0;
            float startTime = Time.time;
            while (Time.time - startTime <= SCALING_TRANSITION_TIME)
            {
                timeValue = (Time.time - startTime) / SCALING_TRANSITION_TIME;
                // Smoothstep easing t*t*(3-2t). For example, t = 0.25 gives 0.15625 and t = 0.5
                // gives 0.5, so the motion starts and ends slowly.
                timeValue = timeValue * timeValue * (3f - 2f * timeValue);               
                cardRect.sizeDelta = Vector2.Lerp(startsize, endRect.rect.size, timeValue);
                yield return null;
            }
            // Snaps to the exact size, because the last frame of the loop usually stops short of t
            // = 1.
            cardRect.sizeDelta = endRect.rect.size;
            Object.Destroy(placeholder.gameObject);
        }

        /// <summary>
        /// Shrinks the window to zero scale while fading its CanvasRenderer alpha with smoothstep,
        /// then destroys the window and the components. The destruction is what lets Update report
        /// completion.
        /// </summary>
        private IEnumerator AnimateNightmareKill(float animTime)
        {
            Vector3 startScale = m_nightmareWindow.localScale;
            Vector3 endScale = new Vector3(0, 0, 0);
            CanvasRenderer canRen = m_nightmareWindow.GetComponent<CanvasRenderer>();
            float startAlpha = canRen.GetAlpha();
            float endAlpha = 0;
            float timeValue = 0;

            float startTime = Time.time;
            while(Time.time - startTime <= animTime)
            {
                timeValue = (Time.time - startTime) / animTime;
                timeValue = timeValue * timeValue * (3f - 2f * timeValue);
                m_nightmareWindow.localScale = Vector3.Lerp(startScale, endScale, timeValue);
                canRen.SetAlpha(Mathf.Lerp(startAlpha, endAlpha, timeValue));
                yield return null;
            }
            Object.Destroy(m_nightmareWindow.gameObject);
            Object.Destroy(m_nightmareComponents.gameObject);
        }

        /// <summary>
        /// Moves the card along a cubic Bézier curve from its position to the placeholder, spinning
        /// it and shrinking it toward zero size over CURVED_TRANSITION_TIME.
        /// </summary>
        private IEnumerator CurvedNightmareAnimation(Transform placeholder)
        {
            float speed = 600;

            Vector3 startPos = m_card.position;
            Vector3 endPos = placeholder.position;
            // The first control point depends on the parent's sibling index: below 3 it is x = 0,
            // otherwise it is the screen width. Both control points sit at y = 0, which bends the
            // path.
            Vector3 transit1 = m_card.parent.GetSiblingIndex() < 3 ? new Vector3(0, 0, 0) :
                new Vector3(DeviceInfo.Instance.ScreenSize.x, 0, 0);
            Vector3 transit2 = new Vector3(DeviceInfo.Instance.ScreenSize.x / 2, 0, 0);
            // Reparenting happens after startPos is captured; the card's world position is kept,
            // so the curve starts where the card was.
            m_card.SetParent(m_canvas.transform.GetChild(0));
            RectTransform startRect = m_card.GetComponent<RectTransform>();
            Vector2 startsize = startRect.rect.size;

            float timeValue = 0;
            float startTime = Time.time;
            while (Time.time - startTime <= CURVED_TRANSITION_TIME)
            {
                timeValue = (Time.time - startTime) / CURVED_TRANSITION_TIME;
                // About 600 degrees per second around z, so roughly 600 degrees over the 1 s
                // flight.
                m_card.Rotate(new Vector3(0, 0, 1), speed * Time.deltaTime);
                m_card.position = CalculateCubicBezierPoint(startPos, transit1, transit2, endPos, timeValue);
                startRect.sizeDelta = Vector2.Lerp(startsize, new Vector2(0, 0), timeValue);
                yield return null;
            }

            // Only the position is snapped; the size is left at whatever the last frame reached.
            m_card.position = endPos;
        }

        /// <summary>
        /// Grows the arm from zero to the configured scale, rotates it from (0,270,300) to
        /// (0,360,360) and fades it in, all with the same eased t.
        /// </summary>
        private IEnumerator AnimateArm(Transform arm)
        {
            arm.gameObject.SetActive(true);
            CanvasRenderer canRen = arm.GetComponent<CanvasRenderer>();
            Vector3 startScale = new Vector3(0, 0, 0);
            Vector3 endScale = MultiResolutionConstants.NightmareArmScale;
            float startAlpha = 0;
            float endAlpha = 1;
            Vector3 startRotation = new Vector3(0, 270f, 300);
            Vector3 endRotation = new Vector3(0, 360f, 360);

            float timeValue = 0;
            float startTime = Time.time;
            while (Time.time - startTime <= ARM_ANIMATION_TIME)
            {
                timeValue = (Time.time - startTime) / ARM_ANIMATION_TIME;
                // Eases with an exponent of 0.75: for example, t = 0.5 becomes 0.5^0.75 ≈ 0.59,
                // which front-loads the motion.
                timeValue = Mathf.Pow(timeValue, 0.75f);
                    
                arm.localScale = Vector3.Lerp(startScale, endScale, timeValue);
                arm.eulerAngles = Vector3.Lerp(startRotation, endRotation, timeValue);
                canRen.SetAlpha(Mathf.Lerp(startAlpha, endAlpha, timeValue));
                yield return null;
            }
            // Snaps scale, rotation and alpha to their end values, since the loop stops just short
            // of t = 1.
            arm.localScale = endScale;
            arm.eulerAngles = endRotation;
            canRen.SetAlpha(endAlpha);
        }

		/// <summary>
		/// The reverse of AnimateArm over KILL_ANIMATION_TIME. The rotation starts from the fixed
		/// entrance end pose, and the arm is deactivated at the end without snapping.
		/// </summary>
		private IEnumerator KillArm(Transform arm)
        {
            CanvasRenderer canRen = arm.GetComponent<CanvasRenderer>();
            Vector3 startScale = arm.localScale; // Cache current in case agent swiped ahead of time.
            Vector3 endScale = new Vector3(0, 0, 0);
            float startAlpha = 1;
            float endAlpha = 0;
            Vector3 startRotation = new Vector3(0, 360f, 360);
            Vector3 endRotation = new Vector3(0, 270f, 300);

            float timeValue = 0;
            float startTime = Time.time;
            while (Time.time - startTime <= KILL_ANIMATION_TIME)
            {
                timeValue = (Time.time - startTime) / KILL_ANIMATION_TIME;
                timeValue = Mathf.Pow(timeValue, 0.75f);

                arm.localScale = Vector3.Lerp(startScale, endScale, timeValue);
                arm.eulerAngles = Vector3.Lerp(startRotation, endRotation, timeValue);
                canRen.SetAlpha(Mathf.Lerp(startAlpha, endAlpha, timeValue));
                yield return null;
            }
            arm.gameObject.SetActive(false);
        }

        /// <summary>
        /// Fades the choices' CanvasGroup alpha with smoothstep. Raycasts are blocked during the
        /// fade and are turned back on only when endVal is at least 0.9, so a fade-out to 0 leaves
        /// the choices unclickable.
        /// </summary>
        private IEnumerator FadeNightmareChoices(float startVal, float endVal)
        {
            m_nightmareChoices.gameObject.SetActive(true);
            CanvasGroup canGroup = m_nightmareChoices.GetComponent<CanvasGroup>();
            canGroup.blocksRaycasts = false;

            float timeValue = 0;
            float startTime = Time.time;

            while (Time.time - startTime <= BUTTON_FADE_IN_TIME)
            {
                timeValue = (Time.time - startTime) / BUTTON_FADE_IN_TIME;
                timeValue = timeValue * timeValue * (3f - 2f * timeValue);
                canGroup.alpha = Mathf.Lerp(startVal, endVal, timeValue);
                yield return null;
            }
            canGroup.alpha = endVal;
            if (endVal >= 0.9f)
            {
                canGroup.blocksRaycasts = true;
            }
        }

        /// <summary>
        /// Standard cubic Bézier: (1-t)^3 p0 + 3(1-t)^2 t p1 + 3(1-t) t^2 p2 + t^3 p3. For t = 0.5
        /// the weights are 0.125, 0.375, 0.375 and 0.125.
        /// </summary>
        private Vector3 CalculateCubicBezierPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            float u = 1 - t;
            float tt = t * t;
            float uu = u * u;
            float uuu = uu * u;
            float ttt = tt * t;

            Vector3 point = uuu * p0;
            point += 3 * uu * t * p1;
            point += 3 * u * tt * p2;
            point += ttt * p3;

            return point;
        }

        /// <summary>
        /// Waits 0.8 s, which is during the 1 s curved flight, before changing the card's draw
        /// order.
        /// </summary>
        private IEnumerator ChangeWindowSiblingIndex()
        {
            float startTime = Time.time;
            while (Time.time - startTime <= 0.8f)
            {
                yield return null;
            }
            m_card.SetSiblingIndex(m_hand.GetSiblingIndex());
        }

        /// <summary>
        /// An empty object given a RectTransform with the window's local position and size, used
        /// only as a motion and size target.
        /// </summary>
        private Transform CreateNightmarePlaceHolder()
        {
            GameObject placeholder = new GameObject();
            placeholder.name = "NightmarePlaceHolder";
            placeholder.transform.SetParent(m_canvas.transform.GetChild(0));
            placeholder.transform.localScale = new Vector3(1, 1, 1);
            placeholder.transform.localPosition = new Vector2(0, MultiResolutionConstants.NightmareWindowPositionModifier);
            RectTransform placeholderRect = placeholder.AddComponent<RectTransform>();
            placeholderRect.sizeDelta = MultiResolutionConstants.NightmareWindowSize;

            return placeholder.transform;
        }

        /// <summary>
        /// The window is instantiated inactive, with the same position and size as the placeholder,
        /// so it can replace the scaled card without a visible jump.
        /// </summary>
        private void CreateNightmareWindow()
        {
            m_nightmareWindow = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("NightmareWindow")).transform;
            m_nightmareWindow.name = "NightmareWindow";
            m_nightmareWindow.SetParent(m_canvas.transform.GetChild(0));
            m_nightmareWindow.localScale = new Vector3(1, 1, 1);
            m_nightmareWindow.localPosition = new Vector2(0, MultiResolutionConstants.NightmareWindowPositionModifier);
            m_nightmareWindow.gameObject.SetActive(false);
            RectTransform nightmareRect = m_nightmareWindow.GetComponent<RectTransform>();
            nightmareRect.sizeDelta = MultiResolutionConstants.NightmareWindowSize;
            m_nightmareWindow.SetSiblingIndex(m_hand.GetSiblingIndex());
        }

        /// <summary>
        /// Transform.Find returns null for a missing name, so the prefab must contain Choices,
        /// LowerArm, UpperArm and Choices/Smoke, or the following lines throw.
        /// </summary>
        private void CreateNightmareComponents()
        {
            m_nightmareComponents = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("NightmareComponents")).transform;
            m_nightmareComponents.name = "NightmareComponents";
            m_nightmareComponents.SetParent(m_canvas.transform.GetChild(0));
            m_nightmareComponents.localScale = MultiResolutionConstants.NightmareComponentsScale;
            m_nightmareComponents.localPosition = new Vector2(0, MultiResolutionConstants.NightmareWindowPositionModifier);
            m_nightmareComponents.gameObject.SetActive(false);
            RectTransform nightmareComponentsRect = m_nightmareComponents.GetComponent<RectTransform>();
            nightmareComponentsRect.sizeDelta = MultiResolutionConstants.NightmareWindowSize;

            m_nightmareChoices = m_nightmareComponents.Find("Choices");
            m_nightmareLowerArm = m_nightmareComponents.Find("LowerArm");
            m_nightmareUpperArm = m_nightmareComponents.Find("UpperArm");

            m_nightmareChoices.localScale = MultiResolutionConstants.NightmareChoicesScale;
            m_nightmareChoices.GetComponent<RectTransform>().anchorMin = MultiResolutionConstants.NightmareChoicesAnchorMin;
            m_nightmareChoices.GetComponent<RectTransform>().anchorMax = MultiResolutionConstants.NightmareChoicesAnchorMax;
            m_nightmareChoices.Find("Smoke").localScale = MultiResolutionConstants.NightmareSmokeScale;

            m_nightmareLowerArm.localScale = MultiResolutionConstants.NightmareArmScale;
            m_nightmareUpperArm.localScale = MultiResolutionConstants.NightmareArmScale;
            // Choice clicks stay blocked until FadeNightmareChoices finishes its fade-in.
            m_nightmareChoices.GetComponent<CanvasGroup>().blocksRaycasts = false;
            SetNightmareButtons();
        }

        /// <summary>
        /// The prefab must have IconHand, IconDeck, IconKey and IconDoor under Choices, each
        /// carrying a NightmareButton.
        /// </summary>
        private void SetNightmareButtons()
        {
            m_handButton = m_nightmareChoices.Find("IconHand").GetComponent<NightmareButton>();
            m_deckButton = m_nightmareChoices.Find("IconDeck").GetComponent<NightmareButton>();
            m_keyButton = m_nightmareChoices.Find("IconKey").GetComponent<NightmareButton>();
            m_doorButton = m_nightmareChoices.Find("IconDoor").GetComponent<NightmareButton>();

            m_deckImage = m_deckButton.GetComponent<Image>();
            m_keyImage = m_keyButton.GetComponent<Image>();
            m_doorImage = m_doorButton.GetComponent<Image>();
        }

        /// <summary>
        /// Parented under the scene object named Controllers; GameObject.Find returns null if that
        /// object is absent, and then this line throws.
        /// </summary>
        private void CreateNightmareController()
        {        
            m_nightmareController = new GameObject();
            m_nightmareController.name = "NightmareController";
            m_nightmareController.transform.SetParent(GameObject.Find("Controllers").transform);
            NightmareController nightmareController = m_nightmareController.AddComponent<NightmareController>();
            nightmareController.SetComponents(m_canvas, m_nightmareComponents, m_hand, m_deck, m_openedDoors);
        }

        /// <summary>
        /// Checks the first child of each occupied hand slot. Key cards get a key glow and lose
        /// dragging until ReactivateRemainingKeys restores it; empty slots are skipped.
        /// </summary>
        public void CreateKeySelector()
        {
            foreach (Transform slot in m_hand)
            {
                if (slot.transform.childCount > 0)
                {
                    Transform card = slot.GetChild(0);
                    if (card.IsKey())
                    {
                        Glower.Spawn(card,GlowerType.Card,ClickableGlowType.Key);
                        card.GetComponent<HandDraggable>().enabled = false;
                    }
                }
            }
        }

        public void CreateDoorSelector()
        {
            foreach (Transform slot in m_openedDoors)
            {
                if (slot.GetComponent<Image>().color.a == 1)
                {
                    Glower.Spawn(slot,GlowerType.Door,ClickableGlowType.Door);
                }
            }
        }

        public void CreateHandSelector()
        {
            Glower.Spawn(m_hand,GlowerType.Hand,ClickableGlowType.Hand);
        }

        public void CreateDeckSelector()
        {
            Glower.Spawn(m_deck,GlowerType.Deck,ClickableGlowType.Deck);
        }

        /// <summary>
        /// Index 0 is the key, 1 is the door and 2 is the deck; a false entry greys out that
        /// choice. A list shorter than three entries throws.
        /// </summary>
        private void SetChoiceConditions(List<bool> conditions)
        {
            if (!conditions[0])
            {
                DisableZone(m_keyButton, m_keyImage);
            }
            if (!conditions[1])
            {
                DisableZone(m_doorButton, m_doorImage);
            }
            if (!conditions[2])
            {
                DisableZone(m_deckButton, m_deckImage);
            }
        }

        /// <summary>
        /// Greys both the icon and its first child image, then disables the button. Update never
        /// re-enables it, because the colour now equals TRANSPARENT_GRAY.
        /// </summary>
        private void DisableZone(NightmareButton button, Image img)
        {
            img.color = TRANSPARENT_GRAY;
            img.transform.GetChild(0).GetComponent<Image>().color = TRANSPARENT_GRAY;
            button.enabled = false;
        }

        /// <summary>
        /// A one-shot handler: it shows the message, then unsubscribes itself from all four
        /// selection events.
        /// </summary>
        public void ShowConfirmChoiceMessage()
        {           
            TutorialSimplifier.ShowMessage("GuidedTutorial36Id",true);
            GameEventManager.OnSelectKey -= ShowConfirmChoiceMessage;
            GameEventManager.OnSelectDoor -= ShowConfirmChoiceMessage;
            GameEventManager.OnSelectHand -= ShowConfirmChoiceMessage;
            GameEventManager.OnSelectDeck -= ShowConfirmChoiceMessage;
        }

        /// <summary>
        /// A one-shot handler for deck selection only; it removes itself after showing its message.
        /// </summary>
        public void ShowConfirmDeckMessage()
        {
            TutorialSimplifier.ShowMessage("GuidedTutorial57Id", false);
            GameEventManager.OnSelectDeck -= ShowConfirmDeckMessage;
        }

        /// <summary>
        /// A one-shot handler for hand selection only; it removes itself after showing its message.
        /// </summary>
        public void ShowConfirmHandMessage()
        {
            TutorialSimplifier.ShowMessage("GuidedTutorial64Id", false);
            GameEventManager.OnSelectHand -= ShowConfirmHandMessage;
        }

        /// <summary>
        /// Each selection handler clears the glows first, so only the latest choice's targets are
        /// highlighted.
        /// </summary>
        public void OnSelectKey()
        {
            Glower.ClearGlowers();
            CreateKeySelector();
        }
        public void OnSelectDoor()
        {
            Glower.ClearGlowers();
            CreateDoorSelector();
        }
        public void OnSelectHand()
        {
            Glower.ClearGlowers();
            CreateHandSelector();
        }
        public void OnSelectDeck()
        {
            Glower.ClearGlowers();
            CreateDeckSelector();
        }
        /// <summary>
        /// The two overloads let the same method name match kill events with and without a CardId;
        /// the id is ignored.
        /// </summary>
        public void OnKillNightmare()
        {
            StartCoroutine(KillNightmare());
        }
        public void OnKillNightmare(CardId cardId)
        {
            StartCoroutine(KillNightmare());
        }

        /// <summary>
        /// Every step starts in parallel. After 0.72 s the dark background hide and the window
        /// shrink begin, each lasting 1.2 s, so the window is destroyed about 1.92 s after the
        /// kill.
        /// </summary>
        private IEnumerator KillNightmare()
        {
            SoundManager.Instance.StopSound(0.4f);
            SoundManager.Instance.PlaySound(SoundId.NightmareDying);

            Glower.ClearGlowers();
            // The cards in the dropzone are not clickable anymore.
            m_discard.parent.GetComponent<DropZone>().CanClickZone = false;
            // Restores dragging on key cards, which CreateKeySelector turns off.
            ReactivateRemainingKeys();

            // Tutorial may have tried to destroy this, must wait until reaching this point due to animating agent screen swipes.
            if(GameSettings.Instance.IsTutorial)
            {
                Object.Destroy(m_nightmareController);
            }

            StartCoroutine(KillArm(m_nightmareLowerArm));
            StartCoroutine(KillArm(m_nightmareUpperArm));
            // The negated offset moves the hand back over the same kill duration.
            StartCoroutine(MoveHandFromWindow(m_hand, -0.075f, KILL_ANIMATION_TIME));

            // Fading to 0 leaves raycasts blocked, because endVal stays below the 0.9 threshold.
            StartCoroutine(FadeNightmareChoices(1, 0));

            yield return StartCoroutine(WaitFor(0.72f));

            StartCoroutine(HideDarkbackground(KILL_ANIMATION_TIME));
            StartCoroutine(AnimateNightmareKill(KILL_ANIMATION_TIME));
        }

        /// <summary>
        /// Uses the same scan as CreateKeySelector and enables dragging on every key card still in
        /// the hand, whether or not it was disabled before.
        /// </summary>
        private void ReactivateRemainingKeys()
        {
            foreach (Transform slot in m_hand.transform)
            {
                if (slot.transform.childCount > 0)
                {
                    Transform card = slot.GetChild(0);
                    if (card.IsKey())
                    {
                        card.GetComponent<HandDraggable>().enabled = true;
                    }
                }
            }
        }
    }
}
