// Stand-in for Firebase Analytics (an analytics service): no service is reached; an event is written to the log.
namespace Firebase.Analytics
{
	public static class FirebaseAnalytics
	{
		public const string EventLogin = "login";
		public static void LogEvent (string name) => UnityEngine.Debug.Log("Analytics event: " + name);
	}
}
