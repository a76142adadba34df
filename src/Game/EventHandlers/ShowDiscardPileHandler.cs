/*
 * Builds and runs a modal discard-pile window. The constructor darkens the canvas's first child
 * and instantiates the window with a grid of twelve cells, one per color and card-type pair. Each
 * cell shows how many of the given card ids fall in its pair, and the constructor also subscribes
 * OnBack to the back-discard event. Execute fades in the window and back arrow; OnBack, reached
 * from the arrow or the Android back key, fades both out once. Update waits until both transforms
 * compare equal to null before calling EventHandled, and in tutorial mode a DiscardPileController
 * lives as long as the window while Android back is ignored.
 */
using System.Collections.Generic;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;
using Game.Controllers.Tutorial;
using Game.GameCommon;
using Common.Sound;
using Common;
using Common.MultiResolution;
using Localization;

namespace Game.EventHandlers
{
    public class ShowDiscardPileHandler : WindowEventHandler
    {
        /// <summary>
        /// Inner loop order of CreateDiscardWindow: within each color, cells are added in this
        /// card-type order.
        /// </summary>
        private List<string> CARD_TYPES = new List<string>()
        {
            CardHelper.SUN, CardHelper.MOON, CardHelper.KEY
        };
        /// <summary>
        /// Outer loop order, so the grid fills one color at a time; four colors times three types
        /// gives twelve cells.
        /// </summary>
        private List<string> COLOR_TYPES = new List<string>()
        {
            CardHelper.RED, CardHelper.BLUE, CardHelper.GREEN, CardHelper.BROWN
        };
        Transform m_discardWindow;
        Transform m_backButton;
        GameObject m_discardController;

        /// <summary>
        /// Replaced by the constructor's list, held by reference, so later changes to that list
        /// affect counts only if cells are rebuilt.
        /// </summary>
        List<CardId> m_cardIds = new List<CardId>();

        /// <summary>
        /// Set by the first accepted OnBack so later back events, from the button or the Android
        /// key, cannot start the close fades again.
        /// </summary>
        bool m_onBackClicked = false;

        public ShowDiscardPileHandler(Canvas canvas, List<CardId> cardIds, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            m_canvas = canvas;
            m_cardIds = cardIds;
            // Background and window both go under the canvas's first child, so the canvas needs at
            // least one child before construction.
            StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0).transform));
            CreateDiscardWindow();
	        // Removed only in Dispose; until Dispose runs, any back-discard dispatch still reaches
	        // this handler's OnBack.
	        GameEventManager.OnBackDiscardPile += OnBack;
            if (GameSettings.Instance.IsTutorial)
                CreateDiscardController();
        }

        public override void Dispose()
        {
	        GameEventManager.OnBackDiscardPile -= OnBack;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;
            StartCoroutine(ShowPopup(m_discardWindow, FADING_ANIMATION_TIME));
            StartCoroutine(ShowPopup(m_backButton, FADING_ANIMATION_TIME));
            SoundManager.Instance.PlaySound(SoundId.DiscardWindowOpen);
            // Signals right after the fades start, without waiting for them; Update signals again
            // once the window is gone.
            GameEventManager.DispatchWindowAnimationDone();
        }

        public override void Update()
        {
            // Destroyed Unity objects compare equal to null, so this fires once the window and
            // arrow no longer exist, and only after Execute has stored the delegate.
            if (m_backButton == null && m_discardWindow == null && EventHandled != null)
            {
                GameEventManager.DispatchWindowAnimationDone();
                EventHandled();
            }

            // Re-dispatches on every frame the flag stays set; OnBack clears it only when it
            // accepts, so a press during the fade-in keeps retrying until the window's alpha
            // reaches 0.95.
            if (Global.AndroidBackPressed && !GameSettings.Instance.IsTutorial)
            {
                GameEventManager.DispatchBackDiscardPile();
            }
        }

        private void CreateDiscardController()
        {
            // Create object for discard pile controller
            m_discardController = new GameObject();
            m_discardController.name = "DiscardPileController";
            // GameObject.Find returns null when no object named Controllers exists, which would
            // make this line throw.
            m_discardController.transform.SetParent(GameObject.Find("Controllers").transform);
            DiscardPileController controller = m_discardController.AddComponent<DiscardPileController>();
            // Must run after CreateDiscardWindow, because the controller receives the built
            // window.
            controller.SetComponents(m_canvas, m_discardWindow);
        }

        private void CreateDiscardWindow()
        {
            m_discardWindow = GameObject.Instantiate(ResourcesManager.Instance.GetPrefabByName("DiscardWindow")).transform;
            m_discardWindow.name = "DiscardWindow";
            m_discardWindow.SetParent(m_canvas.transform.GetChild(0));
            m_discardWindow.localScale = new Vector3(1, 1, 1);
            Vector2 windowSize = MultiResolutionConstants.DiscardWindowSize;
            RectTransform rectTransform = m_discardWindow.GetComponent<RectTransform>();
            rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            rectTransform.offsetMax = new Vector2(0f, 0f);
            rectTransform.offsetMin = new Vector2(0f, 0f);
            // Center anchors with zero offsets pin the window to the parent's center, so its size
            // comes from sizeDelta alone.
            rectTransform.sizeDelta = windowSize;

            Transform cells = m_discardWindow.Find("Cells");
            cells.GetComponent<CanvasGroup>().alpha = 0;
            // Cell size and spacing scale with window width: for a width of 1000, cells are 280 by
            // 280 with 12 between them, so three cells in a row span 864.
            cells.GetComponent<GridLayoutGroup>().cellSize = new Vector2(windowSize.x, windowSize.x) * 0.28f;
            cells.GetComponent<GridLayoutGroup>().spacing = new Vector2(windowSize.x, windowSize.x) * 0.012f;

            foreach (string color in COLOR_TYPES)
            {
                foreach (string cardType in CARD_TYPES)
                {
                    CreateDiscardCell(cells, color, cardType);
                }
            }

            CreateBackButton();
        }

        private void CreateDiscardCell(Transform parent, string color, string cardType)
        {
            // The prefab name is DiscardCell followed by the card-type string, so each type needs
            // its own prefab; the color only tints the cell.
            Transform cell = GameObject.Instantiate(ResourcesManager.Instance.GetPrefabByName(string.Format("DiscardCell{0}", cardType))).transform;
            cell.name = string.Format("{0}{1}Cell", color, cardType);
            cell.SetParent(parent);
            cell.localScale = new Vector3(1f, 1f, 1f);
            cell.GetComponent<Image>().color = GetCellColor(color);

            // Set sprite
            int amount = GetAmountForCell(color, cardType);
            // The count indexes the number sprites directly, so Numbers needs an entry for every
            // count from zero up to the largest possible count.
            cell.GetChild(1).GetComponent<Image>().sprite = m_discardWindow.GetComponent<NumbersSprites>().Numbers[amount];

        }

        /// <summary>
        /// Any string other than these four literals leaves the cell white, so the CardHelper color
        /// constants must match them exactly.
        /// </summary>
        private Color GetCellColor(string color)
        {
            Color cellColor = Color.white;
            switch(color)
            {
                case "Red":
                    cellColor = CardHelper.Colors.Red;
                    break;
                case "Blue":
                    cellColor = CardHelper.Colors.Blue;
                    break;
                case "Green":
                    cellColor = CardHelper.Colors.Green;
                    break;
                case "Brown":
                    cellColor = CardHelper.Colors.Brown;
                    break;
            }

            return cellColor;
        }

        private int GetAmountForCell(string color, string cardType)
        {
            int number = 0;
            string cardColorType = string.Format("{0}{1}", color, cardType);

            // Get the amount by color and type based on given cardIds
            foreach (CardId cardId in System.Enum.GetValues(typeof(CardId)))
            {
                // Counts enum values whose name contains color plus type, skipping names with
                // Door, that also appear in m_cardIds; a duplicate id in the list adds only one,
                // since each enum value is tested once with Contains.
                if (!cardId.ToString().Contains("Door") && cardId.ToString().Contains(cardColorType))
                {
                    if (m_cardIds.Contains(cardId))
                    {
                        number++;
                    }
                }
            }

            return number;
        }

        private void CreateBackButton()
        {
            m_backButton = GameObject.Instantiate(ResourcesManager.Instance.GetPrefabByName("BackArrow")).transform;
            m_backButton.name = "Back";
            m_backButton.SetParent(m_discardWindow);
            m_backButton.localScale = new Vector3(1, 1, 1);
            // Starts invisible, like the cells, until the show fade.
            m_backButton.GetComponent<CanvasGroup>().alpha = 0;

            // The click only dispatches the shared event, so the arrow and the Android key pass
            // through the same guard in OnBack.
            m_backButton.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                GameEventManager.DispatchBackDiscardPile();
            });

            RectTransform rectTransform = m_backButton.GetComponent<RectTransform>();
            rectTransform.offsetMax = new Vector2(0f, 0f);
            rectTransform.offsetMin = new Vector2(0f, 0f);
        }

        private void OnBack()
        {
            // Ignored until the window is at least 95% opaque, so a press during the fade-in does
            // nothing, and ignored after the first accepted press.
            if (!m_onBackClicked && m_discardWindow.GetComponent<CanvasRenderer>().GetAlpha() >= 0.95f)
            {
                // Cleared so Update stops re-dispatching the back event.
                Global.AndroidBackPressed = false;
                StartCoroutine(ClosePopup(m_backButton, FADING_ANIMATION_TIME));
                StartCoroutine(ClosePopup(m_discardWindow, FADING_ANIMATION_TIME));
                StartCoroutine(HideDarkbackground(FADING_ANIMATION_TIME));
                m_onBackClicked = true;
                // The controller exists only in tutorial mode, so it is destroyed under the same
                // condition.
                if (GameSettings.Instance.IsTutorial)
                    GameObject.Destroy(m_discardController);
            }
        }
    }
}
