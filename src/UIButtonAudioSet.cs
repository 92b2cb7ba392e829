/*
 * Shows and toggles the sound setting held by the persistent CalneniaVolumeManager. Each click
 * flips its flag and swaps the button between the ok and ng sprites.
 */
using UnityEngine;

public class UIButtonAudioSet : MonoBehaviour {
	public string okSpriteName;
	public string ngSpriteName;
	public UISprite buttonSprite;
	CalneniaVolumeManager volumeManager;
	// Use this for initialization
	void Start () {
		// This name is the one the manager assigns to itself in Awake. If no such object is found,
		// the field stays null, and both clicking and sprite updates do nothing.
		GameObject managerObj = GameObject.Find("CalneniaVolumeManager");
		if (managerObj != null){
			volumeManager = managerObj.GetComponent<CalneniaVolumeManager>();
		}
		SetSprite();
	}
	void OnClick(){
		ChangeFlag();
	}
	void ChangeFlag(){
		if(null != volumeManager){
			if (volumeManager.GetSoundOk()){
				volumeManager.SetSoundFlag(false);
				SetSprite();
			}else{
				volumeManager.SetSoundFlag(true);
				SetSprite();
			}
		}
	}
	void SetSprite(){
		if(null != volumeManager){
			if(volumeManager.GetSoundOk()){
				buttonSprite.spriteName = okSpriteName;
			}else{
				buttonSprite.spriteName = ngSpriteName;
			}
		}
	}
}
