using UnityEngine;

/// <summary>
/// Shows AdMob interstitials; the collection book finds it on the object "admob".
/// </summary>
public class CalneniaAdmob : MonoBehaviour {
	public void ShowInterstitial(){
		AdMobPlugin.ShowInterstitial();
	}
}
