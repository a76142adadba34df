/*
 * Shows the victory screen. Execute fades out the music over 2 s and starts a coroutine that,
 * after 0.4 s, plays the victory sound, darkens the background and spawns star particles. The
 * coroutine then builds, fills and fades in the victory window. Update waits for that window to be
 * destroyed and then calls the completion delegate. The Restart and Quit buttons forward to the
 * scene's GameMenuController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Common;
using Common.Sound;
using Common.Music;
using Common.MultiResolution;

using ResourceManagement;

using Game.Controllers;

namespace Game.EventHandlers
{
    public class VictoryHandler : WindowEventHandler
    {
        /// <summary>
        /// Null until the window is created; Update reads this field to tell "not yet shown" from
        /// "shown and closed".
        /// </summary>
        Transform m_victoryWindow;

        #region Initialization
        public VictoryHandler(
            Canvas canvas,
            StartCoroutineDelegate startCoroutine) :
            base(startCoroutine)
        {
            m_canvas = canvas;
        }

        #endregion

        #region IEventHandler methods
        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            // Set event handled
            EventHandled = eventHandledDelegate;
            Common.Music.MusicManager.Instance.FadeOutMusic(2f);
            // Show victory window
            StartCoroutine(ShowVictoryWindow());
        }

        public override void Update()
        {
            // Victory window, created after the wait, has been closed, event is handled
            if (!ReferenceEquals(m_victoryWindow, null) && m_victoryWindow == null && EventHandled != null)
            {
                // ReferenceEquals is false only once a window was assigned, and Unity's == reports
                // that window as null after it is destroyed. Together they fire only after the
                // window existed and was removed.
                EventHandled();
            }
        }
        #endregion

        public IEnumerator ShowVictoryWindow()
        {
            // Wait .4 seconds after launching
            yield return new WaitForSeconds(0.4f);

            // Play victory start sound
            SoundManager.Instance.PlaySound(SoundId.Victory);
            // Start background darkening animation
            StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0), -1));
            // Create and start stars particles
            CreateStarsParticles();
            // Show window
            CreateVictoryWindow();
            // Statistics are filled into the window before the 1.5 s fade-in starts.
            FillStatistics(m_victoryWindow);
            StartCoroutine(ShowPopup(m_victoryWindow, 1.5f));
        }

        public void CreateVictoryWindow()
        {
            // Create GameObject
            m_victoryWindow = UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("VictoryWindow")).transform;
            m_victoryWindow.name = "VictoryWindow";
            m_victoryWindow.SetParent(m_canvas.transform.GetChild(0));
            // Centred with both anchors at 0.5 and sized to the reference screen size, then scaled
            // by the generic panel scale.
            m_victoryWindow.localScale = MultiResolutionConstants.GenericPanelScale;

            RectTransform recTrans = m_victoryWindow.GetComponent<RectTransform>();
            recTrans.anchorMin = new Vector2(0.5f, 0.5f);
            recTrans.anchorMax = new Vector2(0.5f, 0.5f);
            recTrans.offsetMax = new Vector2(0, 0);
            recTrans.offsetMin = new Vector2(0, 0);
            recTrans.sizeDelta = DeviceInfo.Instance.REFERENCE_SCREEN_SIZE;

            //Add listener
            GameMenuController gmc = GameObject.Find("GameMenuController").GetComponent<GameMenuController>();
            // Requires a scene object named "GameMenuController"; both button callbacks reuse the
            // one instance found here.
            m_victoryWindow.Find("Restart").GetComponent<Button>().onClick.AddListener(() => gmc.OnRestartClicked());
            m_victoryWindow.Find("Quit").GetComponent<Button>().onClick.AddListener(() => gmc.OnReturnToMainClicked());

            //Add text
            m_victoryWindow.Find("Message").GetComponent<Text>().text = Localization.LocalizedStrings.GetString("YouWonId");
        }
    }
}
