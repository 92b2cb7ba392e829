/*
 * Counts delayTime down each frame and activates obj once when it drops below zero.
 */
using UnityEngine;

public class calneniaDelayActive : MonoBehaviour {
	public float delayTime = 0f;
	public GameObject obj;
	bool flag = true;
	
	void Update () {
		if (flag){
			delayTime -= Time.deltaTime;
			if(delayTime < 0){
				obj.SetActive(true);
				flag = false;
			}
		}


		
	}
}
