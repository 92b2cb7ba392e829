/*
 * On start, sets the persistent BGM instance's pitch to newPitch if that object exists.
 */
using UnityEngine;

public class calneniaBGMPitchSet : MonoBehaviour {
	public float newPitch;
	void Start () {
		GameObject bgmObj = GameObject.Find("_BGM(Clone)");
		if (bgmObj!=null){
			AudioSource source = bgmObj.GetComponent<AudioSource>();
			source.pitch = newPitch;
		}
	}
}
