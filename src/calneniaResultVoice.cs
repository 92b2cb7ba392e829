using UnityEngine;
using System.Collections;

public class calneniaResultVoice : MonoBehaviour {
	public GameObject kekkaVoice;
	public GameObject newRecordJp;
	public GameObject newRecordEn;
	public GameObject effect;

	string language;
	void Start () {
		language = Application.systemLanguage.ToString();
	#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJavaObject currentLocale = new AndroidJavaClass("java/util/Locale").CallStatic<AndroidJavaObject>("getDefault");
		language = currentLocale.Call<string>("getLanguage");
		if (language == "ja"){
			language = "Japanese";
		}
	#endif			
		if ("Japanese" == language){
			kekkaVoice.SetActive(true);
		}
		if (PlayerPrefs.GetInt("calneniaNewRecord",0) == 1){
			StartCoroutine("playNewVoice");
			PlayerPrefs.SetInt("calneniaNewRecord",0);
		}
	}
	void Update () {
	}
	IEnumerator playNewVoice(){
		yield return new WaitForSeconds(1.25f);
		effect.SetActive(true);
		if ("Japanese" != language){
			newRecordEn.SetActive(true);
		}else{
			newRecordJp.SetActive(true);
		}
	}
}
