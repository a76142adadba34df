using UnityEngine;

namespace Common
{
	/// <summary>
	/// The screen and platform the game runs on. The orientation follows the screen's size, and
	/// the ratios compare the screen with the reference size the layouts were made for.
	/// </summary>
	public class DeviceInfo
	{
		private static DeviceInfo m_instance;

		private static readonly Vector2 REFERENCE_PORTRAIT_SIZE = new Vector2(1080f, 1920f);
		private static readonly Vector2 REFERENCE_LANDSCAPE_SIZE = new Vector2(1920f, 1080f);

		private DeviceInfo () {}

		public static DeviceInfo Instance
		{
			get {
				if (m_instance == null) {
					m_instance = new DeviceInfo ();
				}
				return m_instance;
			}
		}

		public RuntimePlatform Platform
		{
			get { return Application.platform; }
		}

		public Vector2 ScreenSize
		{
			get { return new Vector2(Screen.width, Screen.height); }
		}

		public Orientation Orientation
		{
			get
			{
				if (Screen.height > Screen.width)
					return Orientation.Portrait;
				if (Screen.width > Screen.height)
					return Orientation.Landscape;
				return Orientation.Unknown;
			}
		}

		public Vector2 REFERENCE_SCREEN_SIZE
		{
			get { return Orientation == Orientation.Landscape ? REFERENCE_LANDSCAPE_SIZE : REFERENCE_PORTRAIT_SIZE; }
		}

		public Vector2 ScreenRatio
		{
			get { return new Vector2(ScreenSize.x / REFERENCE_SCREEN_SIZE.x, ScreenSize.y / REFERENCE_SCREEN_SIZE.y); }
		}
	}
}
