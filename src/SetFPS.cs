using UnityEngine;

/// <summary>
/// Applies fps as the target frame rate when this object starts.
/// </summary>
public class SetFPS : MonoBehaviour {
	public int fps;
	// Use this for initialization
	void Start () {
		Application.targetFrameRate = fps;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
