using UnityEngine;

public class GameCenterStart : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Social.localUser.Authenticate (ProcessAuthentication);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Callback for the platform sign-in result; only a failure is logged.
	/// </summary>
	void ProcessAuthentication (bool success) {
		if (success) {
		} else {
			Debug.Log ("Failed to authenticate");
		}
	}
}
