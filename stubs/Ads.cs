// Stand-ins for the ad and analytics plug-ins (Google Analytics, nend, DirectTap, Tapjoy, AdMob).
// No ad network or analytics server is reached: each reports in Engine.log what it was asked.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void DispatchHits() => Engine.Report("Analytics DispatchHits");
	public void StartSession() => Engine.Report("Analytics StartSession");
	public void StopSession() => Engine.Report("Analytics StopSession");
	public void LogScreen(string title) => Engine.Report("Analytics LogScreen " + title);
}

public class NendAdIcon : MonoBehaviour {
	public void Show() => Engine.Report("NendAdIcon Show");
	public void Hide() => Engine.Report("NendAdIcon Hide");
}

public static class TapjoyPlugin {
	public static void ShowOffers() => Engine.Report("Tapjoy ShowOffers");
	public static void ShowVideo() => Engine.Report("Tapjoy ShowVideo");
}

public static class AdMobPlugin {
	public static void ShowInterstitial() => Engine.Report("AdMob ShowInterstitial");
}

namespace DirectTapPluginAndroid {
	public class Starter {
		readonly string appId;
		string iconPosition;
		int orientation;

		public Starter(string appId) {
			this.appId = appId;
		}

		public Starter SetIconPosition(string position) {
			iconPosition = position;
			return this;
		}

		public Starter SetFullScreenOrientation(int orientation) {
			this.orientation = orientation;
			return this;
		}

		public void Start() => Engine.Report("DirectTap Start " + appId + " icon " + iconPosition + " orientation " + orientation);
	}
}
