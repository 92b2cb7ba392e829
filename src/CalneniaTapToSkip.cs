/*
 * When the mouse button or touch is released, loads nextScene immediately.
 */
using UnityEngine;

public class CalneniaTapToSkip : MonoBehaviour {
	public string nextScene;
	//初期化☆
	void Start () {
	
	}
	//描画☆
	void Update () {
		//screenをたっぷしたらシーン移行☆
		if (Input.GetMouseButtonUp(0)){
			Application.LoadLevel(nextScene);
		}
	}
}
