// Stand-in for the Unity engine (not Unity itself): time, coroutines' yields, logging, player
// preferences, the application, the screen, input, resources and the plain components the game
// calls. Values are kept; nothing is drawn or played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal readonly MonoBehaviour m_owner;
		internal readonly IEnumerator m_routine;
		internal bool m_done;
		internal object m_waitFor;
		internal int m_resumeFrame;
		internal float m_resumeTime;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_routine = routine;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame
	{
	}

	/// <summary>
	/// Game time: it advances by one frame at each step of the player loop.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get { return UnityStandIn.Engine.FRAME_DURATION; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Random
	{
		static readonly System.Random s_random = new System.Random();

		/// <summary>
		/// Both ends included.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)s_random.NextDouble() * (max - min);
		}

		/// <summary>
		/// The maximum is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : s_random.Next(min, max);
		}

		public static float value { get { return (float)s_random.NextDouble(); } }
	}

	/// <summary>
	/// Preferences kept in a file under Application.persistentDataPath; Save writes it.
	/// </summary>
	public static class PlayerPrefs
	{
		const string FILE_NAME = "PlayerPrefs.txt";
		static Dictionary<string, string> s_values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, FILE_NAME); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_values == null)
				{
					s_values = new Dictionary<string, string>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
								s_values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return s_values;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result) ? result : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float result) ? result : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "\t" + pair.Value));
		}

		/// <summary>
		/// Forgets what was not saved, as a process that ends without saving does.
		/// </summary>
		internal static void Reload()
		{
			s_values = null;
		}
	}

	public static class Application
	{
		/// <summary>
		/// Environment variable that points the persistent data path at a folder.
		/// </summary>
		const string DATA_PATH_VARIABLE = "UNITY_PERSISTENT_DATA_PATH";

		public static string version
		{
			get { return typeof(Application).Assembly.GetName().Version.ToString(2); }
		}

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable(DATA_PATH_VARIABLE);
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "UnityStandIn");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static RuntimePlatform platform
		{
			get { return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>
		/// The language of the machine's culture.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
				{
					case "en": return SystemLanguage.English;
					case "fr": return SystemLanguage.French;
					case "es": return SystemLanguage.Spanish;
					case "it": return SystemLanguage.Italian;
					case "de": return SystemLanguage.German;
					default: return SystemLanguage.Unknown;
				}
			}
		}
	}

	/// <summary>
	/// The stand-in has no assets: nothing is found.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			return null;
		}

		public static Object[] LoadAll(string path)
		{
			return new Object[0];
		}
	}

	public static class Screen
	{
		public static int width { get; } = 1080;
		public static int height { get; } = 1920;
	}

	/// <summary>
	/// No keyboard or touch screen here: no key is ever down.
	/// </summary>
	public static class Input
	{
		public static bool multiTouchEnabled { get; set; } = true;

		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public enum SystemLanguage
	{
		English = 10,
		French = 14,
		German = 15,
		Italian = 21,
		Spanish = 34,
		Unknown = 42
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public enum TextAnchor
	{
		MiddleCenter
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
	}

	public class CanvasRenderer : Component
	{
		Color m_color = Color.white;

		public void SetColor(Color color)
		{
			m_color = color;
		}

		public Color GetColor()
		{
			return m_color;
		}

		public void SetAlpha(float alpha)
		{
			m_color.a = alpha;
		}

		public float GetAlpha()
		{
			return m_color.a;
		}
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool blocksRaycasts { get; set; } = true;
	}

	/// <summary>
	/// Keeps its settings; with no clip there is nothing to play, so it never is playing.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = clip != null;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
		}
	}

	public class ParticleSystem : Component
	{
		float m_radius = 1f;

		public ShapeModule shape { get { return new ShapeModule(this); } }

		public struct ShapeModule
		{
			readonly ParticleSystem m_system;

			internal ShapeModule(ParticleSystem system)
			{
				m_system = system;
			}

			public float radius
			{
				get { return m_system.m_radius; }
				set { m_system.m_radius = value; }
			}
		}
	}
}
