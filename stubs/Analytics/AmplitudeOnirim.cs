// Stand-in for the analytics service client (not the service): it sends nothing and writes each
// event with Debug.Log.
using UnityEngine;

public static class AmplitudeOnirim
{
	public static void Init()
	{
		Debug.Log("Analytics: init");
	}

	public static void SendMatchStart(string origin)
	{
		Debug.Log(string.Format("Analytics: match start ({0})", origin));
	}

	public static void SendMatchStop(string reason)
	{
		Debug.Log(string.Format("Analytics: match stop ({0})", reason));
	}
}
