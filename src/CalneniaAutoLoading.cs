using UnityEngine;
using System.Collections;

/// <summary>
/// Loads the scene whose index is saved under flagName, defaulting to the first scene.
/// </summary>
public class CalneniaAutoLoading : MonoBehaviour {
	public string[] sceneName;
	public string flagName;
	// Use this for initialization
	void Start () {
		StartCoroutine(LoadNextScene());
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator LoadNextScene(){
		// Waits 0.1 seconds before the load starts.
		yield return new WaitForSeconds(0.1f);
		Application.LoadLevelAsync (sceneName[PlayerPrefs.GetInt(flagName,0)]);
	}
}
