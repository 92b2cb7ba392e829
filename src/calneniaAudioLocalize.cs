using UnityEngine;

public class calneniaAudioLocalize : MonoBehaviour {
	public GameObject audioJPN;
	public GameObject audioENG;
	string language;


	void Start () {
		language = Application.systemLanguage.ToString();
	#if UNITY_ANDROID && !UNITY_EDITOR
		AndroidJavaObject currentLocale = new AndroidJavaClass("java/util/Locale").CallStatic<AndroidJavaObject>("getDefault");
		language = currentLocale.Call<string>("getLanguage");
		if (language=="ja"){
			language = "Japanese";
		}
	#endif			

		if ("Japanese" != language){
			audioENG.SetActive(true);
		}else{
			audioJPN.SetActive(true);
		}
	}

}
