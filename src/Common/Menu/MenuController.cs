using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Localization;
using ResourceManagement;

namespace Common.Menu
{
    /// <summary>
    /// Base of the main menu and the in-game menu: localized texts, and the dark background and
    /// confirmation window they fade in and out.
    /// </summary>
    public class MenuController : MonoBehaviour
    {
        protected const float WINDOW_TRANSITION_TIME = 0.3f;
        // The dark background stops at half alpha, so the menu stays dimly visible behind it.
        protected const float DARK_BACKGROUND_ALPHA = 0.5f;

        [SerializeField]
        protected Transform m_panelParent;
        [SerializeField]
        protected Transform m_UIMenuPanel;

        protected Transform m_uiMenuWindow;
        protected Transform m_confirmationWindow;
        protected bool m_isConfirmWindowAnimating;

        private Transform m_darkBackground;

        public virtual void Start()
        {
        }

        /// <summary>
        /// The back key answers an open confirmation window with "no".
        /// </summary>
        public virtual void Update()
        {
            if (Global.AndroidBackPressed && m_confirmationWindow != null)
            {
                OnTakeLossWarningChoice(false);
            }
        }

        protected virtual void OnTakeLossWarningChoice(bool confirmTakeLoss)
        {
        }

        protected void SetMenuTexts(Transform panel)
        {
            foreach (Text t in panel.GetComponentsInChildren<Text>(true))
            {
                LocalizedStrings.SetString(t, null);
            }
        }

        public void CreateDarkBackground()
        {
            m_darkBackground = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("DarkBackground")).transform;
            m_darkBackground.name = "DarkBackground";
            m_darkBackground.SetParent(m_panelParent, false);

            RectTransform rect = m_darkBackground.GetComponent<RectTransform>();
            rect.offsetMax = new Vector2(0f, 0f);
            rect.offsetMin = new Vector2(0f, 0f);
        }

        /// <summary>
        /// Fades the dark background in, or out and then destroys it.
        /// </summary>
        public IEnumerator ShowDarkBackground(bool show)
        {
            Transform darkBackground = m_darkBackground;
            yield return StartCoroutine(Fade(darkBackground, show ? 0f : DARK_BACKGROUND_ALPHA, show ? DARK_BACKGROUND_ALPHA : 0f));
            if (!show)
            {
                Object.Destroy(darkBackground.gameObject);
            }
        }

        /// <summary>
        /// Fades a window in, or out and then destroys it; m_isConfirmWindowAnimating is set
        /// meanwhile.
        /// </summary>
        public IEnumerator ShowWindow(bool show, Transform window)
        {
            m_isConfirmWindowAnimating = true;
            CanvasGroup canvasGroup = window.GetComponent<CanvasGroup>();
            if (canvasGroup)
            {
                canvasGroup.blocksRaycasts = show;
            }
            yield return StartCoroutine(Fade(window, show ? 0f : 1f, show ? 1f : 0f));
            if (!show)
            {
                Object.Destroy(window.gameObject);
            }
            m_isConfirmWindowAnimating = false;
        }

        private IEnumerator Fade(Transform element, float startAlpha, float endAlpha)
        {
            CanvasGroup canvasGroup = element.GetComponent<CanvasGroup>();
            CanvasRenderer canvasRenderer = element.GetComponent<CanvasRenderer>();

            float startTime = Time.time;
            while (Time.time - startTime <= WINDOW_TRANSITION_TIME)
            {
                SetAlpha(canvasGroup, canvasRenderer, Mathf.Lerp(startAlpha, endAlpha, (Time.time - startTime) / WINDOW_TRANSITION_TIME));
                yield return null;
            }
            SetAlpha(canvasGroup, canvasRenderer, endAlpha);
        }

        private static void SetAlpha(CanvasGroup canvasGroup, CanvasRenderer canvasRenderer, float alpha)
        {
            if (canvasGroup)
            {
                canvasGroup.alpha = alpha;
            }
            if (canvasRenderer)
            {
                canvasRenderer.SetAlpha(alpha);
            }
        }
    }
}
