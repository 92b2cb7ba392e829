/*
 * Builds the collection list once in Start by adding one ZukanListSet child per ZukanStatus entry
 * under the grid root. Each time it is enabled again, it refreshes every entry from saved data.
 * ZukanClose counts closes in PlayerPrefs and shows an AdMob interstitial on every third close
 * when the ad object was found. ShowZukan and HideZukan toggle the root object.
 */
using UnityEngine;

public class ZukanManager : MonoBehaviour {
	public GameObject rootObj;
	public GameObject listObj;
	public GameObject listRootObj;
	public GameObject popupObj;
	public ZukanStatus status;
	int maxLevel;
	bool isEnding;
	UIGrid gridObj;
	ZukanListSet[] listSets;
	bool isCreated;
	CalneniaAdmob admob;
	// Use this for initialization
	void Start () {
		GameObject admobObj = GameObject.Find("admob");
		if(admobObj != null){
			admob = admobObj.GetComponent<CalneniaAdmob>();
		}
		maxLevel = status.zukanStatus.Length;
		gridObj = listRootObj.GetComponent<UIGrid> ();
		listSets = new ZukanListSet[maxLevel];
		ZukanCreate ();
		Debug.Log ("ZukanManager:maxLevel:" + maxLevel.ToString ("00"));
	}
	
	// Update is called once per frame
	void Update () {
	}

	//OnEnable
	void OnEnable(){
		// OnEnable can run before Start has built the list, so ZukanReset checks isCreated and
		// does nothing until ZukanCreate has finished.
		ZukanReset ();
	}

	//ZukanReset
	public void ZukanReset(){
		if (isCreated){
			Debug.Log("ZukanManager:ZukanReset");
			for (int n=0;n<maxLevel;n++){
				listSets[n].ResetListObj(n,popupObj);
			}
			SetCompleteGauge ();
		}
	}
	//ZukanCreate
	public void ZukanCreate(){
		Debug.Log ("ZukanCreate" + maxLevel.ToString ());
		for (int n=0;n<maxLevel;n++){
			GameObject obj = NGUITools.AddChild(listRootObj,listObj);
			// Each instantiated prefab must carry a ZukanListSet; the array index doubles as the
			// entry's flag number.
			listSets[n] = obj.GetComponent<ZukanListSet>();
			listSets[n].ResetListObj(n,popupObj);
		}
		// Enabling the grid after all children are added lets it lay them out.
		gridObj.enabled = true;
		SetCompleteGauge ();
		isCreated = true;

	}
	void SetCompleteGauge(){
	}

	//SetZukanNew
	public void SetZukanNew (){

	}

	//the Add
	public void ZukanClose(){
		Debug.Log("admobInters"+PlayerPrefs.GetInt("admobInters",0).ToString());
		// The counter persists across sessions. Example: stored 2 becomes 3, which triggers the ad
		// and resets the counter to 0.
		PlayerPrefs.SetInt("admobInters",PlayerPrefs.GetInt("admobInters",0)+1);
		if (PlayerPrefs.GetInt("admobInters",0) >= 3){
			PlayerPrefs.SetInt("admobInters",0);
			if (admob != null){
				admob.ShowInterstitial();
			}
		}
	}

	//Show&Hide
	public void ShowZukan(){
		rootObj.SetActive (true);
	}
	public void HideZukan(){
		Debug.Log ("HideZukan");
		rootObj.SetActive (false);
	}
}
