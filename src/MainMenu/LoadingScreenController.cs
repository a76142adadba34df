/*
 * Runs the start-up sequence of the main menu scene. It fades two logos in and out one after the
 * other and starts resource loading once the first logo has faded in. On iPhone it also shows a
 * launch image chosen by screen resolution. Update checks each frame until loading is done and the
 * logo sequence has finished, then turns on the menu, music and input and disables this component.
 * If Global.ApplicationHasLoaded is already true, Start skips all of this and opens the menu at
 * once.
 */
using UnityEngine;
using System.Collections;
using Common;
using System.Collections.Generic;
using UnityEngine.UI;

namespace MainMenu
{
    public class LoadingScreenController : MonoBehaviour
    {

        #region Fields

        [SerializeField]
        public GameObject m_mainMenuController;
        [SerializeField]
        public SceneFader m_blackScreen;
        [SerializeField]
        public Transform m_launchScreensParent;
        [SerializeField]
        public GameObject m_musicManager;
        [SerializeField]
        public GameObject m_clickBlockScreen;

        bool m_isResourceLoadingStarted = false;
        bool m_isLogoShowDone = false;
        Image m_launchScreen;
        CanvasRenderer m_mitetixLogoRenderer;
        CanvasRenderer m_nordadexLogoRenderer;

        #endregion Fields

        #region Methods

        void Awake()
        {
            Orientation orientation = DeviceInfo.Instance.Orientation;

            AmplitudeOnirim.Init();
            // The black screen's Image also serves as the launch screen, and its first two
            // children must be the two logos in this order, because they are fetched by index 0
            // and 1.
            m_launchScreen = m_blackScreen.transform.GetComponent<Image>();
            m_mitetixLogoRenderer = m_blackScreen.transform.GetChild(0).GetComponent<CanvasRenderer>();
            m_nordadexLogoRenderer = m_blackScreen.transform.GetChild(1).GetComponent<CanvasRenderer>();
        }

        /// <summary>
        /// Start is called on the frame when a script is enabled just before
        /// any of the Update methods is called the first time.
        /// </summary>
        void Start()
        {
            m_blackScreen.Show();
            m_mitetixLogoRenderer.SetAlpha(0);
            m_nordadexLogoRenderer.SetAlpha(0);
            // Set to true only in Update after a full first load, so later visits to this scene go
            // straight to the menu.
            if (Global.ApplicationHasLoaded == true)
            {
                m_blackScreen.FadeOut();
                MainMenuReady();
            }
            else
            {
                StartCoroutine(ShowLogos());

                if (DeviceInfo.Instance.Platform == RuntimePlatform.IPhonePlayer)
                {
                    ShowLaunchScreen();
                }
                else
                {
                    // Off iPhone, both anchors of each logo are set to (0.5, 0.5), which pins the
                    // logos to the centre of their parent.
                    m_mitetixLogoRenderer.GetComponent<RectTransform>().anchorMin = new Vector2(.5f, .5f);
                    m_mitetixLogoRenderer.GetComponent<RectTransform>().anchorMax = new Vector2(.5f, .5f);
                    m_nordadexLogoRenderer.GetComponent<RectTransform>().anchorMin = new Vector2(.5f, .5f);
                    m_nordadexLogoRenderer.GetComponent<RectTransform>().anchorMax = new Vector2(.5f, .5f);
                }
            }
        }

        void Update()
        {
            // Both conditions are needed, so the menu never opens before the second logo has
            // finished, even when loading is quick. MainMenuReady disables this component, which
            // stops any further Update calls.
            if (ResourceManagement.ResourcesManager.Instance.hasDoneLoading && m_isLogoShowDone == true)
            {
                MainMenuReady();
                Global.ApplicationHasLoaded = true;
            }
        }

        void MainMenuReady()
        {
            m_mainMenuController.SetActive(true);
            m_clickBlockScreen.SetActive(false);
            m_musicManager.SetActive(true);
            this.enabled = false;
        }

        IEnumerator ShowLogos()
        {
            yield return StartCoroutine(ShowLogoForSeconds(1.75f, m_mitetixLogoRenderer));
            yield return StartCoroutine(ShowLogoForSeconds(1.75f, m_nordadexLogoRenderer));
            m_isLogoShowDone = true;
        }

        /// <summary>
        /// Fades in over 1 s, holds for the given number of seconds, then fades out over 1 s; with
        /// 1.75 s that is about 3.75 s per logo and 7.5 s for both.
        /// </summary>
        IEnumerator ShowLogoForSeconds(float seconds, CanvasRenderer logoRenderer)
        {
            logoRenderer.gameObject.SetActive(true);
            float fadeTime = 1f;
            float startTime = Time.time;

            while (Time.time - startTime <= fadeTime)
            {
                float timeValue = (Time.time - startTime) / fadeTime;
                logoRenderer.SetAlpha(timeValue);
                yield return null;
            }

            // The flag lets the first logo start loading and makes the second skip it, so
            // LoadEverything runs only once.
            if (m_isResourceLoadingStarted == false)
            {
                StartCoroutine(ResourceManagement.ResourcesManager.Instance.LoadEverything());
                m_isResourceLoadingStarted = true;
            }

            yield return new WaitForSeconds(seconds);

            startTime = Time.time;
            while (Time.time - startTime <= fadeTime)
            {
                float timeValue = (Time.time - startTime) / fadeTime;
                logoRenderer.SetAlpha(1 - timeValue);
                yield return null;
            }

            // The last frame of the loop can leave a small alpha behind, so alpha is forced to 0
            // before the logo is hidden.
            logoRenderer.SetAlpha(0);
            logoRenderer.gameObject.SetActive(false);
        }

        void ShowLaunchScreen()
        {
            float screenWidth = DeviceInfo.Instance.ScreenSize.x;
            float screenHeight = DeviceInfo.Instance.ScreenSize.y;

            // Whole-number sizes format without decimals, e.g. 1125 by 2436 gives "1125x2436",
            // which must match a child's name under m_launchScreensParent; if several children
            // match, the last one wins.
            string imageResolution = string.Format("{0}x{1}", screenWidth, screenHeight);
            foreach (Transform launchScreen in m_launchScreensParent)
            {
                if (launchScreen.name == imageResolution)
                {
                    m_launchScreen.sprite = launchScreen.GetComponent<Image>().sprite;
                }
            }

            if (m_launchScreen.sprite == null)
            {
                Debug.Log("launch image size not found");
            }

            // The white tint shows the chosen sprite without recolouring it; this also runs when
            // no size matched, after the log message.
            m_launchScreen.color = Color.white;
        }

        #endregion Methods
    }
}
