// Stand-in for the Unity engine (not Unity itself): scenes are not here, so loading one only
// clears the objects of the current one and records its name.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal Scene(string name)
		{
			this.name = name;
		}

		public string name { get; }
	}

	public static class SceneManager
	{
		static string s_activeScene = "";

		/// <summary>
		/// The objects of the current scene are destroyed at the end of the frame.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			UnityStandIn.Engine.DestroyAll(false);
			s_activeScene = sceneName;
			Debug.Log(string.Format("Scene {0} loaded", sceneName));
		}

		public static Scene GetActiveScene()
		{
			return new Scene(s_activeScene);
		}
	}
}
