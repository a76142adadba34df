/// <summary>
/// Values shared by every scene for the whole run of the application.
/// </summary>
public static class Global
{
	public static bool AndroidBackPressed;
	public static bool ApplicationHasLoaded;
	public static float TimeSpentInAppSinceBoot;
	public static float TimeSpentInGameSinceBoot;
	public static float TimeSpentInTutorial;
}
