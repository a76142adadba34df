/*
 * Drives the main menu scene: it localizes the menu, fades the black screen in, and when a start
 * choice fades it out, Update loads the game scene for the device orientation. Buttons sit in
 * three panels of matching slots (top, middle, bottom). Play slides the middle buttons down and
 * the top ones into the middle, and Back moves the middle ones up and the bottom ones into the
 * middle. Each button coroutine raises m_objectsAnimatingCount while it runs, and CanAnimate
 * allows a new transition only when that count is back to zero. Clicks are blocked by turning off
 * the buttons' image raycasts, and Update turns them back on once no animation runs and the
 * clickable flag is false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using Common;
using Common.Menu;
using Common.MultiResolution;
using Common.Music;
using Common.Sound;
using Localization;

namespace MainMenu
{
    public class MainMenuController : MenuController
    {
        [SerializeField]
        public Transform m_mainPanel;
        [SerializeField]
        public SceneFader m_blackScreen;
        [SerializeField]
        public Transform m_creditsPanel;

        [SerializeField]
        public Transform m_topButtons;
        [SerializeField]
        public Transform m_middleButtons;
        [SerializeField]
        public Transform m_bottomButtons;

        [SerializeField]
        public Button m_continueButton;

        [SerializeField]
        public StatisticsController m_statisticsController;

        /// <summary>
        /// Total duration of one button move in seconds. The two ratios split it into phases of 0.6
        /// × 0.25 = 0.15 s and 0.6 × 0.75 = 0.45 s, and the two button coroutines use these phases
        /// in opposite order.
        /// </summary>
        private const float BUTTONS_TRANSITION_TIME = 0.6f;
        private const float BUTTONS_TRANSITION_RATIO_1 = 0.75f;
        private const float BUTTONS_TRANSITION_RATIO_2 = 0.25f;

        /// <summary>
        /// False while clicks are blocked. Update re-enables the buttons only when this is false
        /// and no animation runs, so a handler that sets it back to true keeps the buttons blocked.
        /// </summary>
        private bool m_areButtonsClickable = true;

        /// <summary>
        /// Number of button coroutines still moving. CanAnimate treats zero or less as idle.
        /// </summary>
        private int m_objectsAnimatingCount = 0;
        /// <summary>
        /// True after Play has moved the play buttons into the middle, so the back key is routed to
        /// OnBackFromPlayClicked.
        /// </summary>
        private bool m_isInPlayScreen = false;
        /// <summary>
        /// Records whether the version placeholder was already replaced during the current showing
        /// of the credits panel.
        /// </summary>
        private bool m_isVersionNumberSet = false;

        private void Awake()
        {
            LocalizedStrings.SetLanguage(LanguagePref.NotSet);
            SetMenuTexts(m_mainPanel);

            ScriptableObject.CreateInstance("RulebooksManager");

            m_blackScreen.FadeIn();
            Input.multiTouchEnabled = false;

            Global.TimeSpentInAppSinceBoot = 0f;
        }

        public override void Start()
        {
            base.Start();

            // Statistics are refreshed before their controller is activated and linked back to
            // this menu.
            Statistics.StatisticsManager.Instance.UpdateStatistics();
            m_statisticsController.gameObject.SetActive(true);

            m_statisticsController.SetMainMenuController(this);

            m_creditsPanel.localScale = MultiResolutionConstants.GenericPanelScale;

            // Without a saved game, Continue stays visible but cannot be pressed.
            if (!SaveLoadGame.HasSavedGame())
            {
                m_continueButton.interactable = false;
            }
        }

        public override void Update()
        {
            // Replaces the version placeholder once per showing. The flag is set while the panel
            // is active and cleared when it is hidden, so the next showing runs SetVersionNumber
            // again.
            if (m_creditsPanel.gameObject.activeSelf && !m_isVersionNumberSet)
            {
                SetVersionNumber();
                m_isVersionNumberSet = true;
            }
            else if (!m_creditsPanel.gameObject.activeSelf && m_isVersionNumberSet)
            {
                m_isVersionNumberSet = false;
            }


            // A finished fade-out is the signal to start the game. The scene name is "Game"
            // followed by the name of the orientation value.
            if (m_blackScreen.IsDoneFadingOut)
            {
                SceneManager.LoadScene("Game" + DeviceInfo.Instance.Orientation.ToString());
            }

            // Restores clicks after a transition or a cancelled confirmation. Both leave the flag
            // false, and this step waits until the animation count is back to zero.
            if (!m_areButtonsClickable && CanAnimate())
            {
                EnableButtonsClick(true);
            }

            base.Update();
            // The back key is checked after base.Update. An open reset-stats window takes priority
            // over leaving the play screen.
            if(Global.AndroidBackPressed)
            {
                if(m_statisticsController.IsResetStatsWindowOpen())
                {
                    m_statisticsController.ExecuteBack();
                }
                else if(m_isInPlayScreen)
                {
                    OnBackFromPlayClicked();
                }
            }
        }

        /// <summary>
        /// Slides the menu into the play screen and is ignored while any button is still moving.
        /// StartCoroutine runs each button coroutine up to its first yield at once, so the
        /// animation count rises in this same frame and Update cannot re-enable the buttons early.
        /// </summary>
        public void OnPlayClicked()
        {
            if(CanAnimate())
            {
                EnableButtonsClick(false);
                StartCoroutine(AnimateButtonsTowardsBottom(m_middleButtons, m_topButtons, m_bottomButtons));
                m_isInPlayScreen = true;
            }
        }

        /// <summary>
        /// Starts a new game, asking first when a save exists, and does nothing while the
        /// confirmation window animates. Clicks are blocked but the flag goes back to true, so
        /// Update leaves the buttons blocked. With a save, the answer arrives in
        /// OnTakeLossWarningChoice; without one, a match start is reported and the fade-out begins.
        /// </summary>
        public void OnNewGameClicked()
        {
            if (!m_isConfirmWindowAnimating)
            {
                EnableButtonsClick(false);
                m_areButtonsClickable = true;

                GameSettings.Instance.IsTutorial = false;

                if (SaveLoadGame.HasSavedGame())
                {
                    CreateDarkBackground();

                    StartCoroutine(ShowDarkBackground(true));
                    m_confirmationWindow = MenuElementSpawner.CreateConfirmationWindow(m_panelParent, LocalizedStrings.GetString("TakingLossWarningId"), OnTakeLossWarningChoice);
                    StartCoroutine(ShowWindow(true, m_confirmationWindow));
                }
                else
                {
                    AmplitudeOnirim.SendMatchStart("main");
                    StartGame();
                }
            }
        }

        /// <summary>
        /// Continues the saved game outside tutorial mode, with the same click blocking as
        /// OnNewGameClicked.
        /// </summary>
        public void OnResumeGameClicked()
        {
            EnableButtonsClick(false);
            m_areButtonsClickable = true;

            GameSettings.Instance.IsTutorial = false;
            StartGame();
        }

        /// <summary>
        /// Same click blocking as OnNewGameClicked, but the game starts in tutorial mode.
        /// </summary>
        public void OnTutorialClicked()
        {
            EnableButtonsClick(false);
            m_areButtonsClickable = true;

            GameSettings.Instance.IsTutorial = true;
            StartGame();
        }

        /// <summary>
        /// Reverses the Play transition. The back flag is cleared only when the transition actually
        /// starts.
        /// </summary>
        public void OnBackFromPlayClicked()
        {
            if(CanAnimate())
            {
                Global.AndroidBackPressed = false;
                EnableButtonsClick(false);
                StartCoroutine(AnimateButtonsTowardsTop(m_middleButtons, m_topButtons, m_bottomButtons));
                m_isInPlayScreen = false;
            }
        }

        private void EnableButtonsClick(bool enable)
        {
            m_areButtonsClickable = enable;

            EnableButtonSection(m_middleButtons, enable);
            EnableButtonSection(m_topButtons, enable);
            EnableButtonSection(m_bottomButtons, enable);
        }

        /// <summary>
        /// Each child of the section is a slot whose child 0 is the button. A slot with no
        /// children, or a button with no children of its own, is skipped.
        /// </summary>
        private void EnableButtonSection(Transform buttonSection, bool enable)
        {
            foreach (Transform button in buttonSection)
            {
                if(button.childCount > 0)
                {
                    if(button.GetChild(0).childCount > 0)
                    {
                        button.GetChild(0).GetComponent<Image>().raycastTarget = enable;
                    }
                }
            }
        }

        /// <summary>
        /// Only begins the fade-out. Update loads the scene once the fade reports it is done.
        /// </summary>
        private void StartGame()
        {
            m_blackScreen.FadeOut();
        }

        /// <summary>
        /// Confirming clears the save, updates statistics, reports the restart, and fades out.
        /// Either answer closes the dark background and the window, but only when the window is not
        /// already animating.
        /// </summary>
        protected override void OnTakeLossWarningChoice(bool confirmTakeLoss)
        {
            if (!m_isConfirmWindowAnimating)
            {
                if (confirmTakeLoss)
                {
                    SaveLoadGame.ClearGame();

                    UserStatistics.UpdateStatistics(false, 0);
                    AmplitudeOnirim.SendMatchStop("restart");
                    AmplitudeOnirim.SendMatchStart("main");

                    StartGame();
                }
                else
                {
                    Global.AndroidBackPressed = false;
                    // Sets the flag to false, so Update restores clicks once no animation runs.
                    EnableButtonsClick(false);
                }

                StartCoroutine(ShowDarkBackground(false));
                StartCoroutine(ShowWindow(false, m_confirmationWindow));
            }
        }
        
        public bool CanAnimate()
        {
            return m_objectsAnimatingCount <= 0;
        }

        private void SetVersionNumber()
        {
            // Expects the credits panel's first child to contain a child named VersionId with a
            // Text. Once "[version]" has been replaced, later calls find nothing to change unless
            // the text is reset.
            Text txt = m_creditsPanel.GetChild(0).Find("VersionId").GetComponent<Text>();
            txt.text = txt.text.Replace("[version]", Application.version);
        }

        #region "Animation Methods"

        /// <summary>
        /// Launches buttons from the last slot to the first, about 0.05 s apart. Each middle slot's
        /// button moves to the bottom slot with the same index, then after 0.3 s each top slot's
        /// button moves into the middle slot. All three panels need the same slot count, and each
        /// top slot must hold its button as child 0.
        /// </summary>
        public System.Collections.IEnumerator AnimateButtonsTowardsBottom(Transform midPanel, Transform topPanel, Transform botPanel)
        {
            SoundManager.Instance.PlayDelayed( SoundId.ButtonMoveShow, BUTTONS_TRANSITION_RATIO_2 );

            for (int i = midPanel.childCount - 1; i >= 0; i--)
            {
                StartCoroutine(AnimateButtonMiddleToDirection(true, midPanel.GetChild(i).GetChild(0), botPanel.GetChild(i)));
                yield return StartCoroutine(FireNextEvent());
            }

            yield return new WaitForSeconds(0.3f); // time of the delay is hard coded with the BUTTONS_TRANSITION_TIME * 0.5f defined up top

            for (int i = midPanel.childCount - 1; i >= 0; i--)
            {
                StartCoroutine(AnimateButtonDirectionToMiddle(false, topPanel.GetChild(i).GetChild(0), midPanel.GetChild(i)));
                yield return StartCoroutine(FireNextEvent());
            }
        }

        /// <summary>
        /// Mirror of the downward transition, walking the slots first to last. Middle buttons go to
        /// the top slots, then bottom buttons rise into the middle.
        /// </summary>
        private System.Collections.IEnumerator AnimateButtonsTowardsTop(Transform midPanel, Transform topPanel, Transform botPanel)
        {
            SoundManager.Instance.PlayDelayed( SoundId.ButtonMoveHide, BUTTONS_TRANSITION_RATIO_2 );

            for (int i = 0; i < midPanel.childCount; i++)
            {
                StartCoroutine(AnimateButtonMiddleToDirection(false, midPanel.GetChild(i).GetChild(0), topPanel.GetChild(i)));
                yield return StartCoroutine(FireNextEvent());
            }

            yield return new WaitForSeconds(0.3f); // time of the delay is hard coded with the BUTTONS_TRANSITION_TIME * 0.5f defined up top

            for (int i = 0; i < midPanel.childCount; i++)
            {
                StartCoroutine(AnimateButtonDirectionToMiddle(true, botPanel.GetChild(i).GetChild(0), midPanel.GetChild(i)));
                yield return StartCoroutine(FireNextEvent());
            }

        }

        /// <summary>
        /// Moves a button out of the middle in two phases. First it spends 0.15 s with a
        /// square-root ease (fast start) moving 50 × ScreenRatio.y away from the destination side.
        /// Then it spends 0.45 s with a squared ease (slow start) moving to the destination. It
        /// then becomes the destination slot's first sibling, so a later move finds it as child 0,
        /// and its scale and offsets are reset to fill the slot.
        /// </summary>
        private System.Collections.IEnumerator AnimateButtonMiddleToDirection(bool bottom, Transform button, Transform destination)
        {
            m_objectsAnimatingCount++;
            Vector3 startPosition = button.parent.position;
            Vector3 transitionPosition = startPosition + (bottom? new Vector3(0, 1.0f, 0): new Vector3(0, -1.0f, 0)) * (50 * DeviceInfo.Instance.ScreenRatio.y);
            Vector3 endPosition = destination.position;

            // Simulate go up since everything is overlapping
            float x = 0.0f;
            float timeValue;
            var startTime = Time.time;
            while (Time.time - startTime <= BUTTONS_TRANSITION_TIME * BUTTONS_TRANSITION_RATIO_2)
            {
                timeValue = (Time.time - startTime) / (BUTTONS_TRANSITION_TIME * BUTTONS_TRANSITION_RATIO_2);
                x = Mathf.Sqrt( timeValue );
                button.position = Vector3.Lerp(startPosition, transitionPosition, x);
                yield return null;
            }

            startTime = Time.time;
            while (Time.time - startTime <= BUTTONS_TRANSITION_TIME * BUTTONS_TRANSITION_RATIO_1)
            {
                timeValue = (Time.time - startTime) / (BUTTONS_TRANSITION_TIME * BUTTONS_TRANSITION_RATIO_1);
                x = Mathf.Pow( timeValue, 2.0f );
                button.position = Vector3.Lerp( transitionPosition, endPosition , x);
                yield return null;
            }

            // Snaps to the end point, because the last loop step can stop short of x = 1.
            button.position = endPosition;
            button.SetParent(destination);
            button.SetAsFirstSibling();

            button.localScale = new Vector2(1, 1);
            button.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            button.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            m_objectsAnimatingCount--;
        }

        /// <summary>
        /// Moves a button into a middle slot. It is reparented first, keeping local values, but is
        /// then placed by world position each frame, so the first loop step puts it back where it
        /// started. A 0.45 s phase carries it past the slot by 50 × ScreenRatio.y, then a 0.15 s
        /// phase settles it in.
        /// </summary>
        private System.Collections.IEnumerator AnimateButtonDirectionToMiddle(bool bottom, Transform button, Transform destination)
        {
            m_objectsAnimatingCount++;
            Vector3 startPosition = button.parent.position;
            button.SetParent(destination, false);
            Vector3 transitionPosition = destination.position + (bottom ? new Vector3(0, 1.0f, 0) : new Vector3(0, -1.0f, 0)) * (50 * DeviceInfo.Instance.ScreenRatio.y);
            Vector3 endPosition = destination.position;

            float t = 0.0f;
            float timeValue;
            var startTime = Time.time;
            while (Time.time - startTime <= (BUTTONS_TRANSITION_TIME * BUTTONS_TRANSITION_RATIO_1))
            {
                timeValue = (Time.time - startTime) / (BUTTONS_TRANSITION_TIME * BUTTONS_TRANSITION_RATIO_1);
                // This easing maps 0 to 0 and 1 to 1: log10(0.01) + 2 = 0, and log10(0.1) + 2 = 1.
                // At 0.5 it gives log10(0.055) + 2 ≈ 0.74, so most of the distance is covered
                // early.
                t = Mathf.Log10(0.09f * timeValue + 0.01f) + 2.0f;
                button.position = Vector3.Lerp(startPosition, transitionPosition, t);
                yield return null;
            }

            startTime = Time.time;
            while (Time.time - startTime <= (BUTTONS_TRANSITION_TIME * BUTTONS_TRANSITION_RATIO_2))
            {
                timeValue = (Time.time - startTime) / (BUTTONS_TRANSITION_TIME * BUTTONS_TRANSITION_RATIO_2);
                t = Mathf.Pow(timeValue, 2.0f);
                button.position = Vector3.Lerp(transitionPosition, endPosition, t);
                yield return null;
            }

            button.position = endPosition;

            button.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            button.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            m_objectsAnimatingCount--;
        }

        /// <summary>
        /// Waits about 0.05 s of game time across frames. Yielding on it spaces out the launches of
        /// successive button coroutines.
        /// </summary>
        private System.Collections.IEnumerator FireNextEvent()
        {
            var startTime = Time.time;
            while (Time.time - startTime <= 0.05f)
            {
                yield return null;
            }
        }

        #endregion
    }
}
