using UnityEngine;
using System;

public enum Sns{
	Twitter,
	Facebook
}

/// <summary>
/// Share manager.　
/// </summary>
public class ShareManager : MonoBehaviour {

	/// <summary>
	/// The share texture.
	/// </summary>
	public Texture2D[] shareTexture;

	/// <summary>
	/// The zukan status.
	/// </summary>
	public ZukanStatus status;

	/// <summary>
	/// The feaver button object.
	/// </summary>
	public GameObject feaverButtonObj;

	/// <summary>
	/// The feaver object.
	/// </summary>
	public GameObject feaverObj;

	/// <summary>
	/// The sns.
	/// </summary>
	public Sns sns;

	/// <summary>
	/// The app name.
	/// </summary>
	string appName = "勇者実は悪いやつ";

	/// <summary>
	/// The chara flag.
	/// </summary>
	int charaFlag;

	/// <summary>
	/// The share text.
	/// </summary>
	string shareText;

	/// <summary>
	/// The share URL.
	/// </summary>
	string shareUrl = "http://app-link.example/link_lastboss2.html";

	/// <summary>
	/// The feaver ok.
	/// </summary>
	bool feaverOk =true;

	void OnEnable(){
		// The key is the year followed by the unpadded day of year, so day 45 appends "45" to the
		// year's digits. A match means today's bonus has already been granted.
		if(PlayerPrefs.GetString ("shareToday","0") == DateTime.Today.Year.ToString () + DateTime.Today.DayOfYear.ToString ()){
			feaverOk = false;
			feaverButtonObj.SetActive (false);
		}
	}

	void Update () {

	}

	/// <summary>
	/// Called when [click].
	/// </summary>
	void OnClick () {
		Share ();
	}

	/// <summary>
	/// Share this instance.
	/// </summary>
	void Share(){

		// The same index selects both the status entry and the texture, so the two arrays must
		// stay in the same order.
		charaFlag = PlayerPrefs.GetInt ("popObj",0);
		shareText = "「" + status.zukanStatus[charaFlag].name + "」";
		shareText += "が犯した罪とは？";
		shareText = shareText + "アプリ【" + appName + "】";
		shareText = shareText + " " + shareUrl;

		if (sns == Sns.Twitter){
			AndroidSocialGate.StartShareIntent (appName, shareText,shareTexture[charaFlag],"twi");
		} else {
			AndroidSocialGate.StartShareIntent (appName, shareText,shareTexture[charaFlag],"facebook.katana");
		}
		// This runs as soon as the intent starts; nothing here waits for the post's outcome.
		OnPostSuccses ();

	}

	/// <summary>
	/// Raises the post succses event.
	/// </summary>
	void OnPostSuccses(){

		Debug.Log ("ShareManager:OnPostSuccses");
		// feaverOk is cleared and the day stored together, so a repeat share today grants nothing.
		if (feaverOk) {
			feaverObj.SetActive (true);
			feaverOk = false;
			PlayerPrefs.SetString("shareToday",DateTime.Today.Year.ToString () + DateTime.Today.DayOfYear.ToString ());
		}

	}

}
