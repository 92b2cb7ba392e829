using UnityEngine;

/// <summary>
/// Persistent helper that saves a screenshot when C is released.
/// </summary>
public class calneniaScreenCapture : MonoBehaviour {
	public int captureSize;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.C)){
			// captureSize is the resolution multiplier.
			Application.CaptureScreenshot(Time.realtimeSinceStartup.ToString()+".png",captureSize);
		}
	}
}
