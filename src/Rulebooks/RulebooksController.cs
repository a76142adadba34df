/*
 * Drives the rulebook screen as three stacked views: the rulebook list, one rulebook's topic list,
 * and a single topic, with fade coroutines moving between them. Clicks and the back button start a
 * coroutine only when m_isAnimating is false, and the fade coroutines set and clear that flag.
 * m_subPanel tracks the container of the current view. It moves down to SubPanel when a topic
 * opens and back up on return, and ShowTopic, TopicTransition and the back path depend on that
 * order. Panels built by RulebookElementSpawner are destroyed when left, and the back button is
 * created on entering a rulebook and destroyed when leaving it.
 */
using System.Collections;
using System.Collections.Generic;
using Common.Menu;
using Rulebooks.Logic;
using Common.MultiResolution;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Rulebooks
{
    public class RulebooksController : MonoBehaviour
    {
        /// <summary>
        /// Duration in seconds of every fade; TopicTransition also waits this long between hiding
        /// and replacing content.
        /// </summary>
        private const float PANEL_TRANSITION_TIME = 0.25f;

        private Transform m_rulebooks;
        private Transform m_mainTopicPanel;
        private Transform m_topicPanel;
        /// <summary>
        /// Container for the current view: MainSubPanel for the rulebook and main-topic views, and
        /// its SubPanel child while a topic is shown.
        /// </summary>
        private Transform m_subPanel;
        private Transform m_backButton;

        private Transform m_nextButton;
        private Transform m_previousButton;

        /// <summary>
        /// True while a fade is running; the click handlers ignore input while it is set.
        /// </summary>
        private bool m_isAnimating;

        [SerializeField] public Transform m_rulebooksPanel;

        private void Start()
        {
            m_rulebooksPanel.localScale = MultiResolutionConstants.GenericPanelScale;

            RulebooksManager.Instance.UpdateBooksLanguage();
            m_rulebooks = m_rulebooksPanel.GetChild(0).Find("RulebooksGroup");

            foreach (Rulebook rulebook in RulebooksManager.Instance.Rulebooks)
            {
                RulebookElementSpawner.CreateRulebookButton(m_rulebooks, rulebook, OnMainTopicClick);
            }

            m_subPanel = m_rulebooksPanel.GetChild(0).Find("MainSubPanel");

            m_isAnimating = false;
        }

        void Update ()
        {
            // The hardware back press is acted on only when no ConfirmWindow sits beside the panel
            // and a back button exists; destroyed Unity objects compare equal to null, so this
            // stops firing once the back button is destroyed.
            if (Global.AndroidBackPressed && m_rulebooksPanel.parent.Find("ConfirmWindow")==null && m_backButton != null)
            {
                OnBackClick();
            }
        }

        public bool IsAnimating()
        {
            return m_isAnimating;
        }

        /// <summary>
        /// Returns the screen to the rulebook list without animation, making the list visible and
        /// destroying topic content and the back button.
        /// </summary>
        public void ClearRulebooksPanel()
        {
            m_rulebooks.GetComponent<CanvasGroup>().alpha = 1;
            m_rulebooks.gameObject.SetActive(true);

            m_subPanel = m_rulebooksPanel.GetChild(0).Find("MainSubPanel");

            // MainSubPanel holds SubPanel plus any main topic panel created by ShowMainTopic, so
            // more than one child means there is rulebook content to remove.
            if (m_subPanel.childCount > 1) // subpanel content, we must delete them
            {
                foreach (Transform child in m_mainTopicPanel.parent)
                {
                    // SubPanel itself is kept and only its first child, the topic panel, is
                    // destroyed; every other child of that container is destroyed whole.
                    if (child.name == "SubPanel")
                    {
                        if (child.childCount > 0)
                        {
                            Destroy(child.GetChild(0).gameObject);
                        }
                    }
                    else
                    {
                        Destroy(child.gameObject);
                    }
                }
            }

            if (m_backButton != null)
                Destroy(m_backButton.gameObject);
        }

        public void ReplaceMainTopicOnLanguageChanged()
        {
            foreach (Rulebook rulebook in RulebooksManager.Instance.Rulebooks)
            {
                // Each pass destroys the current first button at once and appends a new one at the
                // end, so with one button per rulebook the old buttons are replaced in their
                // original order; DestroyImmediate lets GetChild(0) see the next old button.
                DestroyImmediate(m_rulebooks.GetChild(0).gameObject);
                RulebookElementSpawner.CreateRulebookButton(m_rulebooks, rulebook, OnMainTopicClick);
            }
        }

        public void OnMainTopicClick(Rulebook rulebook)
        {
            if (!m_isAnimating)
            {
                StartCoroutine(ShowMainTopic(rulebook));
            }
        }

        public void OnTopicClick(System.Collections.Generic.List<Topic> topics, int topicIndex)
        {
            if (!m_isAnimating)
            {
                StartCoroutine(ShowTopic(topics, topicIndex));
            }
        }

        public void OnNextTopicClick(System.Collections.Generic.List<Topic> topics, int topicIndex)
        {
            if (!m_isAnimating)
            {
                // Next and previous share TopicTransition, which reuses the open topic panel
                // instead of fading whole panels.
                StartCoroutine(TopicTransition(topics, topicIndex));
            }
        }

        public void OnPreviousTopicClick(System.Collections.Generic.List<Topic> topics, int topicIndex)
        {
            if (!m_isAnimating)
            {
                StartCoroutine(TopicTransition(topics, topicIndex));
            }
        }

        /// <summary>
        /// Shows the rulebooks and hides the main topic.
        /// </summary>
        /// <returns>The rulebooks.</returns>
        private IEnumerator ShowRulebooks()
        {
            // The main topic panel's parent is MainSubPanel, so m_subPanel is set back to it for
            // the next rulebook to open into.
            m_subPanel = m_mainTopicPanel.parent;

            // The back button fade runs alongside rather than being awaited, and ShowBackButton
            // destroys the button when it finishes.
            StartCoroutine(ShowBackButton(false));
            yield return ShowPanel(false, m_mainTopicPanel, true);
            yield return ShowPanel(true, m_rulebooks);
        }

        /// <summary>
        /// Shows the main topic panel and hides the selected topic.
        /// </summary>
        /// <returns>The main topic panel.</returns>
        private IEnumerator ShowMainTopicPanel()
        {
            // Moves from SubPanel back up to MainSubPanel; the topic panel is destroyed after its
            // fade, so m_topicPanel then compares equal to null and the next back press takes the
            // rulebooks branch.
            m_subPanel = m_subPanel.parent;

            yield return ShowPanel(false, m_topicPanel, true);
            yield return ShowPanel(true, m_mainTopicPanel);
        }

        /// <summary>
        /// Shows the selected main topic.
        /// </summary>
        /// <returns>The main topic.</returns>
        /// <param name="rulebook">Rulebook.</param>
        private IEnumerator ShowMainTopic(Rulebook rulebook)
        {
            yield return ShowPanel(false, m_rulebooks);
            // The main topic panel is created under MainSubPanel and the back button under the
            // screen's first child.
            m_mainTopicPanel = RulebookElementSpawner.CreateMainTopicPanel(m_subPanel, rulebook);
            RulebookElementSpawner.AddMainTopicButtons(m_mainTopicPanel, rulebook, OnTopicClick);

            m_backButton = RulebookElementSpawner.CreateBackButton(m_rulebooksPanel.GetChild(0), OnBackClick);

            m_mainTopicPanel.GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1;

            StartCoroutine(ShowBackButton(true));

            yield return ShowPanel(true, m_mainTopicPanel);
        }

        /// <summary>
        /// Shows the selected topic.
        /// </summary>
        /// <returns>The topic.</returns>
        /// <param name="topics">Topic list.</param>
        /// <param name="topicIndex">Topic index.</param>
        private IEnumerator ShowTopic(System.Collections.Generic.List<Topic> topics, int topicIndex)
        {
            yield return ShowPanel(false, m_mainTopicPanel);

            // Descends into SubPanel; this relies on m_subPanel being MainSubPanel here, which
            // ShowMainTopic and ShowMainTopicPanel leave it as.
            m_subPanel = m_subPanel.Find("SubPanel");
            m_topicPanel = RulebookElementSpawner.CreateTopicPanel(m_subPanel, topics, topicIndex);
            SetNextButton(topics, topicIndex, OnNextTopicClick);
            SetPreviousButton(topics, topicIndex, OnPreviousTopicClick);

            yield return ShowPanel(true, m_topicPanel);
        }

        /// <summary>
        /// Changes to another topic.
        /// </summary>
        /// <returns>The transition.</returns>
        /// <param name="topics">Topics.</param>
        /// <param name="topicIndex">Topic index.</param>
        private IEnumerator TopicTransition(System.Collections.Generic.List<Topic> topics, int topicIndex)
        {
            HidePanelContent();
            yield return new WaitForSeconds(PANEL_TRANSITION_TIME);

            // SubPanel's first child is the open topic panel, whose heading and scroll content are
            // swapped in place rather than rebuilt.
            m_topicPanel = RulebookElementSpawner.ReplaceTopicPanelContent(m_subPanel.GetChild(0), topics, topicIndex);
            SetNextButton(topics, topicIndex, OnNextTopicClick);
            SetPreviousButton(topics, topicIndex, OnPreviousTopicClick);

            // Waiting to the end of the frame lets the children destroyed by
            // ReplaceTopicPanelContent go away before the content fades back in.
            yield return new WaitForEndOfFrame();

            ShowPanelContent();
        }

        private void ShowPanelContent()
        {
            foreach (ScrollArrowHelper arrow in m_topicPanel.GetComponentsInChildren<ScrollArrowHelper>(true))
            {
                arrow.UpdateArrow(true);
            }

            // Next and Previous are skipped, so the navigation buttons stay as SetNextButton and
            // SetPreviousButton left them while everything else fades.
            foreach (Transform t in m_topicPanel)
            {
                if (t != m_nextButton && t != m_previousButton)
                {
                    StartCoroutine(UpdateScrollArrows());
                    StartCoroutine(ShowElement(true, t));
                }
            }
        }

        private void HidePanelContent()
        {
            foreach (Transform t in m_topicPanel)
            {
                if (t != m_nextButton && t != m_previousButton)
                {
                    StartCoroutine(SetArrowsAreFadingIn());
                    StartCoroutine(ShowElement(false, t));
                }
            }
        }

        private IEnumerator UpdateScrollArrows()
        {
            float startTime = Time.time;
            while (Time.time - startTime <= PANEL_TRANSITION_TIME)
            {
                yield return null;
            }
            foreach (ScrollArrowHelper arrow in m_topicPanel.GetComponentsInChildren<ScrollArrowHelper>(true))
            {
                arrow.SetIsFadingIn(false);
                arrow.UpdateArrow(false);
            }
        }

        private IEnumerator SetArrowsAreFadingIn()
        {
            float startTime = Time.time;
            while (Time.time - startTime <= PANEL_TRANSITION_TIME)
            {
                yield return null;
            }
            foreach (ScrollArrowHelper arrow in m_topicPanel.GetComponentsInChildren<ScrollArrowHelper>(true))
            {
                arrow.SetIsFadingIn(true);
            }
        }

        /// <summary>
        /// Sets the next button to access to next topic if there is.
        /// </summary>
        /// <param name="topics">Topics.</param>
        /// <param name="topicIndex">Topic index.</param>
        /// <param name="onClick">On click.</param>
        public void SetNextButton(System.Collections.Generic.List<Topic> topics, int topicIndex, System.Action<System.Collections.Generic.List<Topic>, int> onClick)
        {
            m_nextButton = m_topicPanel.Find("Next");
            // Old listeners are removed first because the same button is reused across topic
            // transitions, and stacking them would fire several navigations per click.
            m_nextButton.GetComponent<Button>().onClick.RemoveAllListeners();

            // A next target exists only below the last index; with 13 topics, index 11 links to 12
            // and index 12 hides the button.
            if (topicIndex < topics.Count - 1)
            {
                m_nextButton.GetComponent<Button>().onClick.AddListener(
                    ()=>
                    {
                        onClick(topics, topicIndex + 1);
                    });
                m_nextButton.gameObject.SetActive(true);
            }
            else
            {
                m_nextButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Sets the previous button to access to previous topic if there is.
        /// </summary>
        /// <param name="topics">Topics.</param>
        /// <param name="topicIndex">Topic index.</param>
        /// <param name="onClick">On click.</param>
        public void SetPreviousButton(System.Collections.Generic.List<Topic> topics, int topicIndex, System.Action<System.Collections.Generic.List<Topic>, int> onClick)
        {
            m_previousButton = m_topicPanel.Find("Previous");
            m_previousButton.GetComponent<Button>().onClick.RemoveAllListeners();

            // Index 0 has no previous topic, so the button is hidden there.
            if (topicIndex > 0)
            {
                m_previousButton.GetComponent<Button>().onClick.AddListener(
                    ()=>
                    {
                        onClick(topics, topicIndex - 1);
                    });
                m_previousButton.gameObject.SetActive(true);
            }
            else
            {
                m_previousButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Button event in topic view. OnClick go back to main topic (rulebooks view).
        /// </summary>
        public void OnBackClick()
        {
            if (!m_isAnimating)
            {
                Global.AndroidBackPressed = false;

                if (m_topicPanel != null)
                {
                    StartCoroutine(ShowMainTopicPanel());
                }
                else if (m_mainTopicPanel != null)
                {
                    StartCoroutine(ShowRulebooks());
                }
            }
        }

        private IEnumerator ShowPanel(bool show, Transform panel, bool destroy = false)
        {
            m_isAnimating = true;

            if (show)
            {
                // Showing activates the object before the fade so it is visible while its alpha
                // rises; hiding deactivates it only after the alpha reaches zero.
                panel.gameObject.SetActive(show);
            }

            CanvasGroup canvasGrp = panel.GetComponent<CanvasGroup>();

            // Fading from the current alpha lets a panel pick up from wherever a previous fade
            // left it.
            float startValue = canvasGrp.alpha;
            float endValue = (show) ? 1 : 0;

            float startTime = Time.time;

            while (Time.time - startTime <= PANEL_TRANSITION_TIME)
            {
                float timeValue = (Time.time - startTime) / PANEL_TRANSITION_TIME;
                // Smoothstep easing, t*t*(3-2t): t=0.25 gives 0.15625 and t=0.5 gives 0.5, so the
                // fade starts and ends slowly.
                timeValue = timeValue * timeValue * (3f - 2f * timeValue);
                canvasGrp.alpha = Mathf.Lerp(startValue, endValue, timeValue);
                yield return null;
            }

            canvasGrp.alpha = endValue;

            if (!show)
            {
                panel.gameObject.SetActive(show);
            }

            if (destroy)
                Destroy(panel.gameObject);

            m_isAnimating = false;
        }

        private IEnumerator ShowElement(bool show, Transform element)
        {
            m_isAnimating = true;

            CanvasGroup canvasGrp = element.GetComponent<CanvasGroup>();

            float startValue = canvasGrp.alpha;
            float endValue = (show) ? 1 : 0;

            float startTime = Time.time;

            while (Time.time - startTime <= PANEL_TRANSITION_TIME)
            {
                float timeValue = (Time.time - startTime) / PANEL_TRANSITION_TIME;
                timeValue = timeValue * timeValue * (3f - 2f * timeValue);
                canvasGrp.alpha = Mathf.Lerp(startValue, endValue, timeValue);
                yield return null;
            }

            canvasGrp.alpha = endValue;

            m_isAnimating = false;
        }

        private IEnumerator ShowBackButton(bool show)
        {
            if (show)
            {
                m_backButton.gameObject.SetActive(show);
            }

            // The back button fades through its CanvasRenderer alpha, not a CanvasGroup, starting
            // from the zero that CreateBackButton set.
            CanvasRenderer canvasRdr = m_backButton.GetComponent<CanvasRenderer>();

            float startValue = canvasRdr.GetAlpha();
            float endValue = (show) ? 1f : 0f;

            float startTime = Time.time;

            while (Time.time - startTime <= PANEL_TRANSITION_TIME)
            {
                float timeValue = (Time.time - startTime) / PANEL_TRANSITION_TIME;
                timeValue = timeValue * timeValue * (3f - 2f * timeValue);
                canvasRdr.SetAlpha(Mathf.Lerp(startValue, endValue, timeValue));
                yield return null;
            }

            canvasRdr.SetAlpha(endValue);

            if (!show)
            {
                // Hiding always ends by destroying the button, so a later rulebook visit creates a
                // fresh one.
                Destroy(m_backButton.gameObject);
            }
        }
    }
}
