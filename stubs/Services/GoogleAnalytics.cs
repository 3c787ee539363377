// Stand-in for the analytics service, compiled with the game: nothing is sent, each call is reported
// in the log.
using UnityEngine;

public class GoogleAnalytics {
	public static GoogleAnalytics Instance=new GoogleAnalytics();

	public void LogEvent(string category, string action, string label, long value) {
		Debug.Log("Analytics: event "+category+" / "+action);
	}
	public void LogScreen(string screenName) {
		Debug.Log("Analytics: screen "+screenName);
	}
}
