using UnityEngine;

public class UIButtonNativePopup : MonoBehaviour
{
	public string 	titleText;					//제목		Title part.
	public string 	messageText;				//본문		Message part.
	
	public bool isOnlyOnce;						//한번만뜨는게임가	Once game flag.
    public string onceFlagName;					//Once game flag key name.
	
	public bool isShowInClick = false;			//클릭시 보여주기	Show in click event.
	
	/// <summary>
	/// Runs on every enable, so without the once flag the popup appears again each time this object
	/// is re-enabled.
	/// </summary>
	void OnEnable()
    {
		if(isShowInClick) return;	//If checked ' Is Show In Click ' option, not automatically calling.

		if(!isOnlyOnce) ShowPopup();								//Not Once Game flag, call the pop-up.
		else{
	        // The flag is kept in PlayerPrefs, so it survives restarts, and every component using
	        // the same key shares it.
	        if (PlayerPrefs.GetInt(onceFlagName, 0) == 0){			//Once Game flag, Only once call the pop-up.
				ShowPopup();
	            PlayerPrefs.SetInt(onceFlagName, 1);				//Set flag
	        }
		}
    }


	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		if(!isShowInClick) return;		//If checked ' Is Show In Click ' option, not click event to call ShowPopup function.

		if(!isOnlyOnce) ShowPopup();	//Not Once Game flag, Click event to call the pop-up.
		else{
	        if (PlayerPrefs.GetInt(onceFlagName, 0) == 0){		//Once Game flag, Only click once event to call the pop-up.
				ShowPopup();
	            PlayerPrefs.SetInt(onceFlagName, 1);
	        }
		}
	}

	void ShowPopup(){
		AndroidMessage.Create (titleText, messageText);
	}
}
