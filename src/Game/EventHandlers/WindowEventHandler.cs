/*
 * Base for window-style event handlers: it fades popups and a dimming background in and out with
 * coroutines, adds a slowly turning star effect, slides a hand element, opens a discard-pile
 * sub-handler and fills a statistics panel. Every fade goes through WindowFading, which lerps the
 * alpha of a transform's CanvasGroup and CanvasRenderer components and of those below it. The dark
 * background is shared state: ShowDarkbackground must create it before CreateStarsParticles
 * parents stars to it or HideDarkbackground fades and destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ResourceManagement;

using Game.GameCommon;

using Localization;
using Common.MultiResolution;
using Statistics;

namespace Game.EventHandlers
{
    public abstract class WindowEventHandler : EventHandler
    {
        protected const float FADING_ANIMATION_TIME = 0.3f;
        
        protected const float FADE_IN_VALUE = 1.0f;
        protected const float FADE_OUT_VALUE = 0.0f;
        
        /// <summary>
        /// Seconds for each 90-degree quarter turn of the stars, so a full turn takes 80 seconds.
        /// </summary>
        private const float STARS_ROTATION_TIME = 20.0f;

        /// <summary>
        /// False from the start of each popup show, hide or close until its fade has finished.
        /// </summary>
        protected bool canClickPopup;

        protected Canvas m_canvas;

        protected EventHandler m_subEventHandler;

        private Transform m_darkBackground;

        private GameObject m_starsParticles;
        
        public WindowEventHandler(StartCoroutineDelegate startCoroutine) :
            base(startCoroutine) {}

        public IEnumerator ShowPopup (Transform popup, float timeValue = FADING_ANIMATION_TIME)
        {
            canClickPopup = false;
            // Activated before fading from alpha 0, so the popup appears transparent and brightens
            // to 1 over timeValue seconds.
            popup.gameObject.SetActive(true);
            yield return StartCoroutine(WindowFading(popup, FADE_OUT_VALUE, FADE_IN_VALUE, timeValue));

            canClickPopup = true;
        }

        public IEnumerator HidePopup (Transform popup, float timeValue = FADING_ANIMATION_TIME)
        {
            canClickPopup = false;
            yield return StartCoroutine(WindowFading(popup, FADE_IN_VALUE, FADE_OUT_VALUE, timeValue));
            // Deactivated only after the fade ends; the object stays in the hierarchy so ShowPopup
            // can bring it back, unlike ClosePopup.
            popup.gameObject.SetActive(false);

            canClickPopup = true;
        }

        public IEnumerator ClosePopup (Transform popup, float timeValue = FADING_ANIMATION_TIME)
        {
            canClickPopup = false;
            yield return StartCoroutine(WindowFading(popup, FADE_IN_VALUE, FADE_OUT_VALUE, timeValue));

            Object.Destroy(popup.gameObject);

            canClickPopup = true;
        }

        /// <summary>
        /// Zeroing both offsets makes the RectTransform span its anchor rectangle exactly. A
        /// negative forceIndex keeps the last-sibling place SetParent gives, drawn above earlier
        /// siblings; zero or more moves it there, e.g. 0 puts it behind every sibling.
        /// </summary>
        private void CreateDarkBackground(Transform parent, int forceIndex)
        {
            m_darkBackground = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("DarkBackground")).transform;
            m_darkBackground.name = "DarkBackground";
            m_darkBackground.SetParent(parent);
            m_darkBackground.localScale = new Vector3(1f, 1f, 1f);
            
            RectTransform rect = m_darkBackground.GetComponent<RectTransform>();
            rect.offsetMax = new Vector2(0f, 0f);
            rect.offsetMin = new Vector2(0f, 0f);
            
            if (forceIndex >= 0) {
                m_darkBackground.SetSiblingIndex(forceIndex);
            }
        }

        public void CreateStarsParticles()
        {
            m_starsParticles = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("StarsParticles"));
            m_starsParticles.name = "StarsParticles";
            // worldPositionStays is false, so the prefab keeps its local transform relative to the
            // background, which must already exist.
            m_starsParticles.transform.SetParent(m_darkBackground, false);
            ParticleSystem ps = m_starsParticles.GetComponent<ParticleSystem>();
            ParticleSystem.ShapeModule shape = ps.shape;
            // ShapeModule is a struct view onto the live system, so setting radius on this copy
            // still changes the particles.
            shape.radius = MultiResolutionConstants.StarsParticlesSystemRadius;
            
            StartCoroutine(RotateStarsParticles());
        }

        /// <summary>
        /// Turns the stars a quarter turn about z over STARS_ROTATION_TIME, snaps to the exact end,
        /// then starts itself again, so it keeps turning in 90-degree steps. The end rotation keeps
        /// only the z angle, so any x or y tilt fades out during the first turn.
        /// </summary>
        private IEnumerator RotateStarsParticles()
        {
            Quaternion startRot = m_starsParticles.transform.rotation;
            Quaternion endRot = Quaternion.Euler(0.0f, 0.0f, startRot.eulerAngles.z + 90.0f);
                
            float startTime = Time.time;
            while (Time.time - startTime <= STARS_ROTATION_TIME)
            {
                // E.g. 5 seconds in gives 5 / 20 = 0.25 of the quarter turn, about 22.5 degrees.
                float timeValue = (Time.time - startTime) / STARS_ROTATION_TIME;
                m_starsParticles.transform.rotation = Quaternion.Lerp(startRot, endRot, timeValue);
                
                yield return null;
            }
            
            m_starsParticles.transform.rotation = endRot;
            StartCoroutine(RotateStarsParticles());
        }

        public IEnumerator ShowDarkbackground (Transform parent, int forceIndex = -1)
        {
            CreateDarkBackground(parent, forceIndex);
            // Stops at 0.5, leaving the background half transparent; HideDarkbackground fades out
            // from that same 0.5.
            yield return StartCoroutine(WindowFading(m_darkBackground, FADE_OUT_VALUE, 0.5f, FADING_ANIMATION_TIME));
        }

        public IEnumerator HideDarkbackground (float animTime = FADING_ANIMATION_TIME)
        {
            yield return StartCoroutine(WindowFading(m_darkBackground, 0.5f, FADE_OUT_VALUE, animTime));
            // Destroying the background also destroys any star particles parented to it.
            Object.Destroy(m_darkBackground.gameObject);
        }

        /// <summary>
        /// Components are collected once, so elements added or activated under the window mid-fade
        /// are not faded. GetComponentsInChildren also returns the window's own components and
        /// skips inactive children.
        /// </summary>
        protected IEnumerator WindowFading (Transform window, float startVal, float endVal, float transitionTime)
        {
            CanvasGroup canvasGroup = window.GetComponent<CanvasGroup>();
            CanvasRenderer canvasRenderer = window.GetComponent<CanvasRenderer>();
            CanvasGroup[] subCanvasGroup = window.GetComponentsInChildren<CanvasGroup>();
            CanvasRenderer[] subCanvasRenderer = window.GetComponentsInChildren<CanvasRenderer>();

            float startTime = Time.time;
            while (Time.time - startTime <= transitionTime)
            {
                // E.g. 0.15 s into a 0.3 s fade gives 0.5, so a 0-to-1 fade sets alpha 0.5.
                float timeValue = (Time.time - startTime) / transitionTime;

                if (canvasGroup) {
                    canvasGroup.alpha = Mathf.Lerp(startVal, endVal, timeValue);
                }

                if (canvasRenderer) {
                    canvasRenderer.SetAlpha(Mathf.Lerp(startVal, endVal, timeValue));
                }

                foreach (CanvasGroup subGroup in subCanvasGroup)
                {
                    subGroup.alpha = Mathf.Lerp(startVal, endVal, timeValue);
                }

                foreach (CanvasRenderer subRenderer in subCanvasRenderer)
                {
                    subRenderer.SetAlpha(Mathf.Lerp(startVal, endVal, timeValue));
                }

                yield return null;
            }

            // The loop exits on the first frame past transitionTime without applying it, so these
            // lines set the exact endVal.
            if (canvasGroup) {
                canvasGroup.alpha = endVal;
            }

            if (canvasRenderer) {
                canvasRenderer.SetAlpha(endVal);
            }
            
            foreach (CanvasGroup subGroup in subCanvasGroup)
            {
                subGroup.alpha = endVal;
            }

            foreach (CanvasRenderer subRenderer in subCanvasRenderer)
            {
                subRenderer.SetAlpha(endVal);
            }
        }

        /// <summary>
        /// Shifts both anchors by value, a fraction of the parent's height, and zeroes the offsets
        /// to find the target world position. It then puts the hand back and eases it there; the
        /// anchor change stays, so the layout and the final position agree.
        /// </summary>
        protected IEnumerator MoveHandFromWindow(Transform hand, float value, float duration)
        {
            Vector3 startPos = hand.position;
            
            RectTransform rectT = hand.GetComponent<RectTransform>();
            rectT.anchorMin += new Vector2(0f, value);
            rectT.anchorMax += new Vector2(0f, value);
            rectT.offsetMin = new Vector2(0f, 0f);
            rectT.offsetMax = new Vector2(0f, 0f);
            
            Vector3 endPos = hand.position;
            hand.position = startPos;
            
            float timeValue = 0.0f;
            float startTime = Time.time;
            while (Time.time - startTime <= duration)
            {
                timeValue = (Time.time - startTime) / duration;
                // Smoothstep easing, slow at both ends, e.g. t = 0.25 gives 0.0625 * 2.5 =
                // 0.15625.
                timeValue = timeValue * timeValue * (3 - 2 * timeValue);
                
                hand.position = Vector3.Lerp(startPos, endPos, timeValue);

                yield return null;
            }
            
            hand.position = endPos;
        }

        protected void OnSubEventHandled()
        {
            if (m_subEventHandler != null) {   
                m_subEventHandler.Dispose();
                m_subEventHandler = null;
            }
        }

        protected void OnShowDiscardPile(List<CardId> cardIds)
        {
            m_subEventHandler = new ShowDiscardPileHandler(m_canvas, cardIds, StartCoroutine);
            m_subEventHandler.Execute(OnSubEventHandled);
        }

        /// <summary>
        /// Writes entries 1 to 3 of the refreshed statistics into the first three children of
        /// StatisticsGroup; entry 0 is not shown. Each child needs a title as child 0 and a Cell
        /// holding Value and Word text objects.
        /// </summary>
        protected void FillStatistics(Transform window)
        {
            StatisticsManager.Instance.UpdateStatistics();
                
            for (int index = 1; index <= 3; ++index)
            {
                Transform statWords = window.Find("StatisticsGroup").GetChild(index - 1);
                Transform statTitle = statWords.GetChild(0);
                Transform statValue = statWords.Find("Cell").Find("Value");
                Transform extraWord = statWords.Find("Cell").Find("Word");
                
                // The title plus "Id" is both the title object's name and its localization key,
                // e.g. title T gives key TId.
                string title = StatisticsManager.Instance.Statistics[index].Title + "Id";
                
                statTitle.name = title;
                statTitle.GetComponent<Text>().text = LocalizedStrings.GetString(title);
                statValue.GetComponent<Text>().text = StatisticsManager.Instance.Statistics[index].Value;
                extraWord.GetComponent<Text>().text = StatisticsManager.Instance.Statistics[index].ExtraWord;
            }
        }
    }
}
