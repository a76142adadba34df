/*
 * Runs the defeat sequence. Execute fades out the music and stops sounds, then starts a coroutine.
 * After 0.4 s, the coroutine plays the defeat sound, darkens the background, builds the defeat
 * window from a prefab, fills in statistics and shows the popup. The window's Restart and Quit
 * buttons call GameMenuController. Update reports completion once the window has existed and then
 * been destroyed.
 */
using Localization;
using Common.MultiResolution;
using ResourceManagement;
using UnityEngine;
using Common;
using Common.Sound;
using Common.Music;
using System.Collections;

namespace Game.EventHandlers
{
	public class DefeatHandler : WindowEventHandler
	{
		private Transform m_defeatWindow;

		public DefeatHandler(Canvas canvas, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
		{
			// The canvas's first child hosts both the dark background and the window.
			m_canvas = canvas;
		}

		override public void Execute(EventHandledDelegate eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;

			// Stop music and sound.
			MusicManager.Instance.FadeOutMusic(2.0f);
			SoundManager.Instance.StopSound(1.5f);

			StartCoroutine(ShowDefeatWindow());
		}

		public IEnumerator ShowDefeatWindow()
		{
			yield return new WaitForSeconds(0.4f);

			SoundManager.Instance.PlaySound(SoundId.Defeat);
			StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0), -1));
			CreateDefeatWindow();
			FillStatistics(m_defeatWindow);
			StartCoroutine(ShowPopup(m_defeatWindow, 1.2f));
		}

		/// <summary>
		/// ReferenceEquals tests whether a window was ever assigned, while Unity's == also reports
		/// true for a destroyed object; together they detect "created, then destroyed."
		/// </summary>
		override public void Update()
		{
			// Fires every frame once the window, created after the wait, is destroyed, until the
			// callback is cleared elsewhere.
			if (!ReferenceEquals(m_defeatWindow, null) && m_defeatWindow == null && EventHandled != null)
			{
				EventHandled();
			}
		}

		public void CreateDefeatWindow()
		{
			// Instantiated from a prefab; the name is then set so that Find-based lookups match
			// this window.
			m_defeatWindow = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("DefeatWindow")).transform;
			m_defeatWindow.name = "DefeatWindow";
			m_defeatWindow.SetParent(m_canvas.transform.GetChild(0));
			m_defeatWindow.localScale = MultiResolutionConstants.GenericPanelScale;

			RectTransform windowRectTrasform = m_defeatWindow.GetComponent<RectTransform>();
			// Center anchors with zero offsets leave a centered rect sized to the reference
			// screen, which GenericPanelScale then scales.
			windowRectTrasform.anchorMin = new Vector2(0.5f, 0.5f);
			windowRectTrasform.anchorMax = new Vector2(0.5f, 0.5f);
			windowRectTrasform.offsetMax = new Vector2(0.0f, 0.0f);
			windowRectTrasform.offsetMin = new Vector2(0.0f, 0.0f);
			windowRectTrasform.sizeDelta = DeviceInfo.Instance.REFERENCE_SCREEN_SIZE;

			// Add listeners.
			GameObject controller = GameObject.Find("GameMenuController");
			// Requires a scene object named GameMenuController carrying that component; otherwise
			// the listeners below fail.
			Game.Controllers.GameMenuController gmc = controller.GetComponent<Game.Controllers.GameMenuController>();

			m_defeatWindow.Find("Restart").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
			{
				gmc.OnRestartClicked();
			});
			m_defeatWindow.Find("Quit").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() =>
			{
				gmc.OnReturnToMainClicked();
			});

			// Set text and deactivate.
			m_defeatWindow.Find("Message").GetComponent<UnityEngine.UI.Text>().text = LocalizedStrings.GetString("YouLostId");
			// Left inactive; ShowDefeatWindow fills in the statistics and starts the popup after
			// this returns.
			m_defeatWindow.gameObject.SetActive(false);
		}
	}
}
