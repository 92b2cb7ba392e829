/*
 * After ChangePitch is called, waits delayTime seconds, then every 0.1 seconds steps the
 * AudioSource pitch by plusPitch up or down toward newPitch. When a step overshoots, the pitch is
 * clamped to newPitch and stepping stops. Example: pitch 1.0, plusPitch 0.2, newPitch 1.3 gives
 * 1.2, then 1.4, clamped to 1.3.
 */
using UnityEngine;

public enum plusFlag{
	plus,
	minus
}

public class BGMPitchChange : MonoBehaviour {
	public AudioSource bgm;
	public plusFlag flag;
	public float newPitch;
	public float plusPitch;
	public float delayTime;
	public bool isPress;
	bool changeOk = false;
	float timeNow = 0.1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (changeOk){
			timeNow -= Time.deltaTime;
			if (timeNow < 0){
				if (flag == plusFlag.plus){
					bgm.pitch += plusPitch;
					if (bgm.pitch > newPitch){
						bgm.pitch = newPitch;
						changeOk = false;
					}
				}else{
					bgm.pitch -= plusPitch;
					if (bgm.pitch < newPitch){
						bgm.pitch = newPitch;
						changeOk = false;
					}
				}
				timeNow = 0.1f;
			}
		}
	}
	void OnClick(){
		// A click only starts the change when isPress is set; ChangePitch can still be called
		// directly from other code.
		if (isPress){
			ChangePitch();
		}
	}
	public void ChangePitch(){
		Invoke("SetChangeOk",delayTime);
	}
	void SetChangeOk(){
		changeOk = true;
	}
}
