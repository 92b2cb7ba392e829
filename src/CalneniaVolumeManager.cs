/*
 * Keeps one persistent sound on/off flag, saved in PlayerPrefs as a string. The global listener
 * volume is 0.5 when the flag is on and 0 when it is off.
 */
using UnityEngine;

public class CalneniaVolumeManager : MonoBehaviour {

	bool isSoundOk = true;
	void Awake () {
		gameObject.name = "CalneniaVolumeManager";
		DontDestroyOnLoad(gameObject);
		// ToString writes "True" or "False", and bool.Parse accepts either case, so a saved value
		// reads back correctly.
		isSoundOk = bool.Parse(PlayerPrefs.GetString("UIButtonAudioSet_isSoundOk","true"));
		SetVolume();
	}
	void Update () {
	}
	void SetVolume () {
		if(isSoundOk){
			AudioListener.volume = 0.5f;
		}else{
			AudioListener.volume = 0.0f;
		}
	}
	public void SetSoundFlag(bool flag){
		isSoundOk = flag;
		SetVolume();
		PlayerPrefs.SetString("UIButtonAudioSet_isSoundOk",flag.ToString());
	}
	public bool GetSoundOk(){
		return isSoundOk;
	}
}
