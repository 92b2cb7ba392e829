/*
 * Draws two debug buttons at mid-screen while debugMode is on, and they rewrite save data in
 * PlayerPrefs. FULL OPEN reads the stored 20-entry level order, or writes the identity order 0–19
 * if none exists yet. It then sets zukanOk for each entry in that order, sets level to 20 and sets
 * ending to 1. FULL CLOSE, drawn 100 pixels above it, zeroes the zukanOk flags by plain index and
 * resets coins, exp, level, the gem stats and their levels, and the first-play, order-created and
 * ending flags.
 */
using UnityEngine;

public class CalneniaFlagDebug : MonoBehaviour {
	public bool debugMode;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnGUI(){
		if (debugMode){

			float screenWidth = Screen.width;
			float screenHeight = Screen.height;
			if (GUI.Button(new Rect(0,screenHeight/2,screenWidth/3, 100), "FULL OPEN")){
				int[] levelOrder = new int[20];
				if (PlayerPrefs.GetInt("isOrderCreated",0) == 1){
					for(int i = 0; i < 20;i++){
						levelOrder[i] = PlayerPrefs.GetInt("levelOrder"+i.ToString("00"),0);
					}
				}else{
					int[] defaultOrder = new int[]{0,1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18};
					for (int i = 0; i < 19; i++){
						PlayerPrefs.SetInt("levelOrder"+i.ToString("00"),defaultOrder[i]);
						levelOrder[i] = defaultOrder[i];
					}
					PlayerPrefs.SetInt("levelOrder19",19);
					levelOrder[19] = 19;
					PlayerPrefs.SetInt("isOrderCreated",1);
				}
				// The keys are built from the stored order values, not from i, so a shuffled order
				// still marks the same 20 keys only if it holds each of 0–19.
				for (int i=0;i < 20; i++){
					PlayerPrefs.SetInt("zukanOk"+levelOrder[i].ToString("00"),1);
				}
				PlayerPrefs.SetInt("level",20);
				PlayerPrefs.SetInt("ending",1);
			}
			if (GUI.Button(new Rect(0,screenHeight/2-100,screenWidth/3, 100), "FULL CLOSE")){
				for (int i=0;i < 20; i++){
					PlayerPrefs.SetInt("zukanOk"+ i.ToString("00"),0);
				}
				PlayerPrefs.SetInt("exp",0);
				PlayerPrefs.SetInt("coin",0);
				PlayerPrefs.SetInt("level",0);
				PlayerPrefs.SetInt("comp",0);
				PlayerPrefs.SetFloat("gemSpeed",10f);
				PlayerPrefs.SetFloat("gemMax",10f);
				PlayerPrefs.SetFloat("gemLuck",0f);
				PlayerPrefs.SetInt("gemSpeedlevel",0);
				PlayerPrefs.SetInt("gemMaxlevel",0);
				PlayerPrefs.SetInt("gemLucklevel",0);
				PlayerPrefs.SetInt("firstPlay",0);
				PlayerPrefs.SetInt("isOrderCreated",0);
				PlayerPrefs.SetInt("ending",0);
			}
		}
	}
}
