using UnityEngine;

/// <summary>
/// Spawns the BGM once; later scenes find the existing clone by name and skip it.
/// </summary>
public class calneniaBGMSpawn : MonoBehaviour {
	public GameObject bgmObj;

	void Start () {
		if (null == GameObject.Find("_BGM(Clone)")){
			GameObject spawnObj = Instantiate(bgmObj)as GameObject;
			DontDestroyOnLoad(spawnObj);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
