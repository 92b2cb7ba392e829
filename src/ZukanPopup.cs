/*
 * Each time it is enabled, hides the objects in hideObj, shows those in displayObj, and fills the
 * sprite and labels for the entry whose index ZukanListSet stored in "popObj". Either text label
 * may be left unassigned.
 */
using UnityEngine;

public class ZukanPopup : MonoBehaviour {
	public ZukanStatus status;
	public UISprite charaSprite;
	public UILabel nameLabel;
	public UILabel text1Label;
	public UILabel text2Label;
	public GameObject[] hideObj;
	public GameObject[] displayObj;
	int charaFlag;
	// Use this for initialization
	void OnEnable(){
		foreach(GameObject HideObject in hideObj){
			HideObject.SetActive(false);
		}
		foreach(GameObject DisplayObject in displayObj){
			DisplayObject.SetActive(true);
		}
		
		charaFlag = PlayerPrefs.GetInt("popObj",0);
		charaSprite.spriteName = status.spriteName + charaFlag.ToString("00");
		// Example: index 4 displays "05." followed by that entry's name.
		nameLabel.text = (charaFlag+1).ToString("00") +"."+status.zukanStatus[charaFlag].name;
		if(text1Label != null){
			text1Label.text = status.zukanStatus[charaFlag].text1;
		}
		if(text2Label != null){
			text2Label.text = status.zukanStatus[charaFlag].text2;
		}
	}
}
