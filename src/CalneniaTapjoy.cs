using UnityEngine;

/// <summary>
/// Opens the Tapjoy offer wall and video ads; buttons find it on the object "calneniaTapjoy".
/// </summary>
public class CalneniaTapjoy : MonoBehaviour {
	public void CalneniaShowOffers(){
		TapjoyPlugin.ShowOffers();
	}
	public void CalneniaShowVideo(){
		TapjoyPlugin.ShowVideo();
	}
}
