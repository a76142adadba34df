/*
 * Runs the in-game menu's restart and return-to-main buttons. A click starts a fade-out on the
 * black screen. Each frame, Update checks IsDoneFadingOut; once it is set, Update resets
 * GameEventManager and loads either MainMenu or the game scene for the current orientation, chosen
 * by m_isQuit. A restart first asks for confirmation during the tutorial or when a saved game
 * exists. m_disableClick blocks repeated clicks until a confirmation is cancelled. Update also
 * adds up the time spent in game and in the tutorial.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Common;
using Common.Menu;

using Game.GameCommon;

namespace Game.Controllers
{
    public class GameMenuController : MenuController
    {
        [SerializeField]
        private SceneFader m_blackScreen;
        
        private bool m_isQuit;
        private bool m_disableClick;

        public override void Start()
        {
            base.Start();
            // The menu window is the panel's first child, and it must be set before SetMenuTexts
            // fills it.
            m_uiMenuWindow = m_UIMenuPanel.GetChild(0);
            Localization.LocalizedStrings.SetLanguage(LanguagePref.NotSet);
            SetMenuTexts(m_uiMenuWindow);
        }

        public override void Update()
        {
            Global.TimeSpentInGameSinceBoot += Time.deltaTime;

            if (GameSettings.Instance.IsTutorial)
            {
                Global.TimeSpentInTutorial += Time.deltaTime;
            }

            if (m_blackScreen.IsDoneFadingOut)
            {
                // For a restart, the scene name is "Game" followed by the orientation's enum name.
                string sceneName = m_isQuit ? "MainMenu" : "Game" + DeviceInfo.Instance.Orientation.ToString();

                // GameEventManager is reset before the load, so the next scene starts from a reset
                // manager.
                GameEventManager.Instance.Reset();
                SceneManager.LoadScene(sceneName);
            }

            base.Update();
        }

        public void OnRestartClicked()
        {
            // A restart is ignored while a confirmation window is still animating.
            if (!m_disableClick && !m_isConfirmWindowAnimating)
            {
                if (GameSettings.Instance.IsTutorial)
                {
                    CreateDarkBackground();
                    StartCoroutine(ShowDarkBackground(true));

                    m_confirmationWindow = MenuElementSpawner.CreateConfirmationWindow(
                        m_panelParent, Localization.LocalizedStrings.GetString("RestartTutorialWarningId"), OnRestartTutorialWarningChoice);
                    StartCoroutine(ShowWindow(true, m_confirmationWindow));
                }
                else if (SaveLoadGame.HasSavedGame())
                {
                    CreateDarkBackground();
                    StartCoroutine(ShowDarkBackground(true));

                    m_confirmationWindow = MenuElementSpawner.CreateConfirmationWindow(
                        m_panelParent, Localization.LocalizedStrings.GetString("TakingLossWarningId"), OnTakeLossWarningChoice);
                    StartCoroutine(ShowWindow(true, m_confirmationWindow));
                }
                else
                {
                    m_blackScreen.FadeOut();
                    AmplitudeOnirim.SendMatchStart("ingame");
                    m_isQuit = false;
                }

                // m_disableClick is set in all three branches. The confirmation callbacks clear it
                // only when the player cancels.
                m_disableClick = true;
            }
        }

        public void OnReturnToMainClicked()
        {
            // Unlike restart, this check does not wait for a confirmation window animation.
            if (!m_disableClick)
            {
                GameEventManager.DispatchExitGame();
                m_blackScreen.FadeOut();
                m_isQuit = true;
                m_disableClick = true;
            }
        }

        protected override void OnTakeLossWarningChoice(bool confirmTakeLoss)
        {
            if (!m_isConfirmWindowAnimating)
            {
                if (confirmTakeLoss)
                {
                    // Confirming counts the saved game as a loss: it clears the save, records a
                    // played game with no win, and sends analytics for the stopped match and the
                    // new one.
                    SaveLoadGame.ClearGame();
                    UserStatistics.UpdateStatistics(false);
                    AmplitudeOnirim.SendMatchStop("restart");
                    AmplitudeOnirim.SendMatchStart("ingame");
                    m_blackScreen.FadeOut();
                    m_isQuit = false;
                }
                else
                {
                    // Cancelling clears the back-press flag and enables clicks again.
                    Global.AndroidBackPressed = false;
                    m_disableClick = false;
                }

                StartCoroutine(ShowWindow(false, m_confirmationWindow));
                StartCoroutine(ShowDarkBackground(false));
            }
        }

        /// <summary>
        /// Restarting the tutorial leaves the statistics and the saved game untouched.
        /// </summary>
        private void OnRestartTutorialWarningChoice(bool confirmRestart)
        {
            if (!m_isConfirmWindowAnimating)
            {
                if (confirmRestart)
                {
                    m_blackScreen.FadeOut();
                    m_isQuit = false;
                }
                else
                {
                    m_disableClick = false;
                }

                // The window and the dark background are hidden for both answers.
                StartCoroutine(ShowWindow(false, m_confirmationWindow));
                StartCoroutine(ShowDarkBackground(false));
            }
        }

        /// <summary>
        /// Lets other code choose the destination of a fade-out started elsewhere.
        /// </summary>
        public void SetIsQuitAfterFadeOut(bool isQuit)
        {
            m_isQuit = isQuit;
        }        
    }
}
