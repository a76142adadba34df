/*
 * Drives the statistics panel: on Start it copies StatisticsManager's entries into the panel's
 * rows, then rescales and stretches the panel. A reset button opens a confirmation window over a
 * dark background; the choice callback either resets UserStatistics and rewrites the shown values
 * or cancels, then a coroutine hides the window. m_isAnimating blocks new clicks and choices while
 * a show or hide runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Common;
using Common.Menu;
using Common.Sound;
using Common.MultiResolution;
using Statistics;
using System.Collections;
using Common.Music;

public class StatisticsController : MonoBehaviour 
{
	[SerializeField] public Transform m_statisticsPanel;
	[SerializeField] public MainMenu.MainMenuController m_mainMenuController;

	private Transform m_confirmationWindow;

	private bool m_isAnimating;

//---PUBLIC METHODS

	void Start()
	{
		// Reads StatisticsManager.Instance.Statistics, which is only populated after
		// UpdateStatistics has been called.
		FillStatisticsPanel();
		m_statisticsPanel.localScale = MultiResolutionConstants.GenericPanelScale;
		// Zero offsets make the RectTransform fill its anchors exactly.
		m_statisticsPanel.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
		m_statisticsPanel.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
	}

	public void ExecuteBack()
	{
		// Treats an Android back press as a cancel, but only while a confirmation window reference
		// is held.
		if(Global.AndroidBackPressed && m_confirmationWindow != null)
		{
			OnResetStatisticsChoice(false);
		}
	}

	public bool IsResetStatsWindowOpen()
	{
		return m_confirmationWindow != null;
	}

	public void SetMainMenuController(MainMenu.MainMenuController mmc)
	{
		m_mainMenuController = mmc;
	}

//---PRIVATE METHODS

	private void FillStatisticsPanel()
	{
		// Row i of StatisticsGroup receives entry i, so child order must match list order; each
		// row needs a Cell holding Value and Word children.
		int statSize = StatisticsManager.STAT_ELEMENT_COUNT;

		for(int i=0; i<statSize; ++i)
		{
			Transform templateElement = m_statisticsPanel.GetChild(0).Find("StatisticsGroup").GetChild(i);

			Transform nameChild = templateElement.GetChild(0);
			Transform valueChild = templateElement.Find("Cell").Find("Value");
			Transform extraWordChild = templateElement.Find("Cell").Find("Word");

			// The row's first child gets the title plus Id, e.g. TotalPlayed becomes
			// TotalPlayedId; RefreshValuesInStatsPanel later parses this name back.
			string statNameId = StatisticsManager.Instance.Statistics[i].Title + "Id";
			nameChild.name = statNameId;
			nameChild.GetComponent<Text>().text = statNameId;
			valueChild.GetComponent<Text>().text = StatisticsManager.Instance.Statistics[i].Value;
			extraWordChild.GetComponent<Text>().text = StatisticsManager.Instance.Statistics[i].ExtraWord;
		}
	}

	public void OnResetStatisticsClick()
	{
		// Ignored while an animation runs, so a second window cannot be spawned mid-animation.
		if(!m_isAnimating)
		{
		m_mainMenuController.CreateDarkBackground();
			// OnResetStatisticsChoice is passed as the callback receiving the user's yes or no.
			m_confirmationWindow = MenuElementSpawner.CreateConfirmationWindow(m_statisticsPanel.parent, Localization.LocalizedStrings.GetString("ResetStatisticsConfirmationId"), OnResetStatisticsChoice);
			StartCoroutine(ShowResetStatisticsWindow(true));
		}
	}

	private void OnResetStatisticsChoice(bool confirmReset)
	{
		// Choices arriving mid-animation are dropped and the window stays open.
		if(!m_isAnimating)
		{
			if(confirmReset)
			{
				UserStatistics.ResetStatistics();
				// Rewrites the panel from UserStatistics directly; StatisticsManager's list is not
				// rebuilt here and keeps the old values.
				RefreshValuesInStatsPanel(m_statisticsPanel.GetChild(0).Find("StatisticsGroup"));
			}
			else
			{
				// Clears the back-press flag on cancel, the path ExecuteBack takes.
				Global.AndroidBackPressed = false;
			}

			StartCoroutine(ShowResetStatisticsWindow(false));
		}
	}

	private IEnumerator ShowResetStatisticsWindow(bool show)
	{
		m_isAnimating = true;

		// The dark background animates in parallel; only the window animation is awaited before
		// the flag clears.
		StartCoroutine(m_mainMenuController.ShowDarkBackground(show));
		yield return StartCoroutine(m_mainMenuController.ShowWindow(show, m_confirmationWindow));

		m_isAnimating = false;
	}

	private void RefreshValuesInStatsPanel(Transform statsGroup)
	{
		foreach (Transform statsElement in statsGroup)
		{
			string statName = statsElement.GetChild(0).name;
			string value = string.Empty;

			// Strips the two-character Id suffix added in FillStatisticsPanel, e.g. WinningRatioId
			// gives WinningRatio.
			switch(statName.Remove(statName.Length - 2))
			{
			case "TotalPlayed":
				value = UserStatistics.GetTotalGamePlayed().ToString();
				break;
			case "TotalWon":
				value = UserStatistics.GetTotalGameWon().ToString();
				break;
			case "WinningRatio":
				value = UserStatistics.GetWinningPercentage().ToString("n1");
				break;
			case "BestRemaining":
				value = UserStatistics.GetBestRemainingCards().ToString();
				break;
			case "AverageRemaining":
				value = UserStatistics.GetAverageRemainingCards().ToString("n2");
				break;
			default:
				// Unknown names leave value empty, so that row's value text is blanked.
				break;
			}

			// Writes to the second child's first child, which must be the row's Value text for the
			// new number to show.
			statsElement.GetChild(1).GetChild(0).GetComponent<Text>().text = value;
		}
	}
}
