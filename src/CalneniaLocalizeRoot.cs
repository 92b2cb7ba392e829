/*
 * Persists across scene loads under a fixed name so other objects can look it up. GetLocalize
 * reports English for any system language other than Japanese, or always when isEnglishMode is
 * set.
 */
using UnityEngine;

public class CalneniaLocalizeRoot : MonoBehaviour {
	public bool isEnglishMode;
	bool isEnglish;
	// Use this for initialization
	void Awake () {
		gameObject.name = "CalneniaLocalizeRoot";
		DontDestroyOnLoad(gameObject);
		//localize☆
		if ("Japanese" != Application.systemLanguage.ToString()){
			isEnglish = true;
		}else{
			isEnglish = false;
		}
		if (isEnglishMode){
			isEnglish = true;
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
		
	}
	public bool GetLocalize(){
		return isEnglish;
	}
}
