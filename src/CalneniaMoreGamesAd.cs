/*
 * Opens a more-games listing when clicked, after a delay. Non-Japanese systems get the Google Play
 * developer page in the browser, and Japanese systems get an offer wall shown through an Android
 * Java controller. The system language is read once in Start. The remaining handlers only log ad
 * spot events.
 */
using UnityEngine;

public class CalneniaMoreGamesAd : MonoBehaviour {
	public float delayTime;

	private string GameFeatIos = "YOUR_GAMEFEAT_MEDIA_ID";
	private bool isOk = true;

	private string language;

	void Start () {
		language = Application.systemLanguage.ToString();
	} //Start

	public void OnClick() {
		// Invoke finds ShowWall by its name string after delayTime seconds, so renaming ShowWall
		// breaks this call without a compile error.
		Invoke("ShowWall", delayTime);
	} //OnClick

   	private void ShowWall()
    {
		// language holds the SystemLanguage enum name set in Start, so it is compared with the
		// name "Japanese".
		if (language != "Japanese") {
			Application.OpenURL("https://play.google.com/store/apps/developer?id=calnenia");
		} else {
	        //ゲストに復帰した際オブジェクトを再利用してしまうとコケるので。
	        AndroidJavaObject ajo = new AndroidJavaObject ("jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController");
	        AndroidJavaClass jc   = new AndroidJavaClass  ("com.unity3d.player.UnityPlayer");
	        // currentActivity is the running Unity activity, which is passed to show.
	        AndroidJavaObject jo  = jc.GetStatic<AndroidJavaObject> ("currentActivity");
	        ajo.Call("show", jo);
		}
    } //ShowWall


	/// <summary>
	/// Each of these five handlers only logs the value it receives.
	/// </summary>
	void imobileSdkAdsSpotDidReady(string value)
	{
		Debug.Log("imobileSdkAdsSpotDidReady:"+value);
	} //imobileSdkAdsSpotDidReady
	
	void imobileSdkAdsSpotDidFail(string value)
	{
		Debug.Log("imobileSdkAdsSpotDidFail:"+value);
	} //imobileSdkAdsSpotDidFail
	
	void imobileSdkAdsSpotDidShow(string value)
	{
		Debug.Log("imobileSdkAdsSpotDidShow:"+value);
	} //imobileSdkAdsSpotDidShow
	
	void imobileSdkAdsSpotDidClick(string value)
	{
		Debug.Log("imobileSdkAdsSpotDidClick:"+value);
	} //imobileSdkAdsSpotDidClick
	
	void imobileSdkAdsSpotDidClose(string value)
	{
		Debug.Log("imobileSdkAdsSpotDidClose:"+value);
	} //imobileSdkAdsSpotDidClose
	
	void SetOk() {
		isOk = true;
	} //SetOk
} //CalneniaMoreGamesAd
