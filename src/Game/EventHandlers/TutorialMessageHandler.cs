/*
 * Shows one localized tutorial message as a popup under the canvas's first child and reports
 * completion once it is gone. The constructor builds the popup and Execute fades it in; its button
 * starts the close fade only while canClickPopup is set. Once the popup compares equal to null,
 * Update may rewire a shared previous-message button to re-dispatch this message id, then calls
 * EventHandled.
 */
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;
using Common.MultiResolution;
using Game.GameCommon;

namespace Game.EventHandlers
{
    public class TutorialMessageHandler : WindowEventHandler
    {
        private GameObject m_previousMessageButton;
        Transform m_messageWindow;
        string m_msgId;
        bool m_isLower;
        /// <summary>
        /// When set, this message becomes the one the previous-message button replays after it
        /// closes; m_previousMessageButton must then be non-null.
        /// </summary>
        bool m_isPreviousMessage;
        public TutorialMessageHandler(Canvas canvas, string id, bool isPreviousMessage, GameObject previousMessageButton, StartCoroutineDelegate startCoroutine, bool isLower = false) : base(startCoroutine)
        {
            m_canvas = canvas;
            m_msgId = id;
            m_isLower = isLower;
	        m_isPreviousMessage = isPreviousMessage;
            m_previousMessageButton = previousMessageButton;
            CreateInfoPopup();
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;
            StartCoroutine(ShowPopup(m_messageWindow, FADING_ANIMATION_TIME));
        }

        public override void Update()
        {
            // Destroyed Unity objects compare equal to null, so this runs only after the popup no
            // longer exists.
            if (m_messageWindow == null)
            {
                if (m_isPreviousMessage)
                {
                    SetPreviousMessageButton();
                }

                if (EventHandled != null)
                    EventHandled();
            }
        }

        private void CreateInfoPopup()
        {
            m_messageWindow = GameObject.Instantiate(ResourcesManager.Instance.GetPrefabByName("InfoPopup")).transform;
            m_messageWindow.name = "TutorialMessage";
            m_messageWindow.SetParent(m_canvas.transform.GetChild(0));
            m_messageWindow.localScale = MultiResolutionConstants.TutorialWindowScale;

            RectTransform rectTransform = m_messageWindow.GetComponent<RectTransform>();
            rectTransform.anchorMin = new Vector2(0f, 0f);
            rectTransform.anchorMax = new Vector2(1, 1);
            // With anchors stretched over the parent, giving offsetMin and offsetMax the same
            // vector shifts the window without resizing it: (0, -200) moves it 200 units down at
            // the parent's size.
            rectTransform.offsetMin = m_isLower ? MultiResolutionConstants.TutorialWindowIsLower : MultiResolutionConstants.TutorialWindowOffSet;
            rectTransform.offsetMax = m_isLower ? MultiResolutionConstants.TutorialWindowIsLower : MultiResolutionConstants.TutorialWindowOffSet;

            // Takes the first Button and Text found in the prefab hierarchy, so the continue
            // button and message text must be the first of their kinds.
            m_messageWindow.GetComponentInChildren<Button>().onClick.AddListener(OnContinueClicked);
            m_messageWindow.GetComponentInChildren<Text>().text = Localization.LocalizedStrings.GetString(m_msgId);
            m_messageWindow.GetChild(0).GetComponent<LayoutElement>().preferredWidth = MultiResolutionConstants.TutorialWindowWidth;
        }

        private void SetPreviousMessageButton()
        {
            var previousButton = m_previousMessageButton.GetComponent<Button>();
            // Clearing first leaves exactly one listener, for the latest message shown with this
            // flag.
            previousButton.onClick.RemoveAllListeners();
            previousButton.onClick.AddListener(delegate () { GameEventManager.DispatchTutorialMessage(m_msgId, true); });
        }

        private void OnContinueClicked()
        {
            // Clicks while canClickPopup is false do nothing.
            if(canClickPopup)
                StartCoroutine(ClosePopup(m_messageWindow, FADING_ANIMATION_TIME));
        }
    }
}
