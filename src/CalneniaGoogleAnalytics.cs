/*
 * Keeps one analytics session open while the app is in the foreground. Start opens it and logs the
 * home screen; a pause stops the session, and a resume opens a new one and logs the home screen
 * again.
 */
using UnityEngine;

public class CalneniaGoogleAnalytics : MonoBehaviour {
	GoogleAnalyticsV3 analytics;
	private bool isStarted;

	void Start () {
		analytics = gameObject.GetComponent<GoogleAnalyticsV3>();
		
		// To begin sending tracking for the app
		analytics.DispatchHits();
		analytics.StartSession ();
		analytics.LogScreen ("home");
		isStarted = true;
	}

	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			Debug.Log("CalneniaGoogleAnalytics: applicationWillResignActive or onPause");
			if (isStarted) {
				analytics.StopSession();
				isStarted = false;
			}
		} else {
			Debug.Log("CalneniaGoogleAnalytics: applicationDidBecomeActive or onResume");
			// analytics stays null until Start runs, so a resume before then is skipped.
			if (!isStarted && analytics != null) {
				analytics.StartSession();
				analytics.LogScreen ("home");
				isStarted = true;
			}
		}
	} //OnApplicationPause
} //CalneniaGoogleAnalytics
