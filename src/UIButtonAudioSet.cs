using UnityEngine;

/// <summary>
/// Toggles the mute state through the persistent volume manager and swaps the icon to match.
/// </summary>
public class UIButtonAudioSet : MonoBehaviour {
	public string okSpriteName;
	public string ngSpriteName;
	public UISprite buttonSprite;
	CalneniaVolumeManager notification;
	// Use this for initialization
	void Start () {
		// Without a volume manager in the scene, clicks and the icon do nothing.
		GameObject tempObj = GameObject.Find("CalneniaVolumeManager");
		if (tempObj != null){
			notification = tempObj.GetComponent<CalneniaVolumeManager>();
		}
		SetSprite();
	}
	void OnClick(){
		ChangeFlag();
	}
	void ChangeFlag(){
		if(null != notification){
			if (notification.GetSoundOk()){
				notification.SetSoundFlag(false);
				// The sprite is updated after the flag so it shows the new state.
				SetSprite();
			}else{
				notification.SetSoundFlag(true);
				SetSprite();
			}
		}
	}
	void SetSprite(){
		if(null != notification){
			if(notification.GetSoundOk()){
				buttonSprite.spriteName = okSpriteName;
			}else{
				buttonSprite.spriteName = ngSpriteName;
			}
		}
	}
}
