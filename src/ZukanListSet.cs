/*
 * One entry in the collection list. ResetListObj loads its index, sprite, 1-based number and owned
 * state from ZukanStatus and PlayerPrefs, and tints entries that are not owned. Clicking an owned
 * entry stores its index in "popObj", shows the popup and hides the list that holds this entry.
 */
using UnityEngine;

public class ZukanListSet : MonoBehaviour {
	public ZukanStatus status;
	public UISprite spriteObj;
	public Color notHaveColor;
	public UILabel numName;
	GameObject popupObj;
	int charaFlag;
	bool isOpenOk;
	int isGet;
	ZukanManager manager;
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
		manager = GameObject.Find ("SW_zukan").GetComponent<ZukanManager> ();
	}
	// Update is called once per frame
	void Update () {
	}
	public void ResetListObj(int flag ,GameObject popup){
		charaFlag = flag;
		popupObj = popup;
		// The key is isHaveFlagName plus the two-digit index, for example index 3 reads name +
		// "03".
		isGet = PlayerPrefs.GetInt (status.isHaveFlagName + flag.ToString ("00"), 0);
		spriteObj.spriteName = status.spriteName + flag.ToString ("00");
		numName.text = (flag + 1).ToString ("00");
		if (isGet > 0) {
			spriteObj.color = Color.white;
			isOpenOk = true;
		} else {
			spriteObj.color = notHaveColor;
		}
		gameObject.name = "ListObj" + flag.ToString ("00");
	}

	void OnClick(){
		if (isOpenOk){
			// ZukanPopup reads this key in OnEnable, so it must be written before the popup is
			// activated on the next line.
			PlayerPrefs.SetInt("popObj",charaFlag);
			Debug.Log("Show Item "+ charaFlag.ToString("00"));
			popupObj.SetActive(true);
			transform.parent.gameObject.SetActive(false);
		}

	}
}
