using UnityEngine;

/// <summary>
/// Holds read-only gem values for other scripts; maxGem defaults to 10.
/// </summary>
public class PowerManager : MonoBehaviour {
	public ZukanStatus status;

	long spawnTime;
	int gemLevel;
	int spawnTimeLevel;
	int maxGem = 10;
	// Use this for initialization
	void Awake () {
	}
	void Start () {
	}
	// Update is called once per frame
	void Update () {
	}
	public long GetSpawnTime(){
		return spawnTime;
	}
	public int GetGemLevel(){
		return gemLevel;
	}
	public int GetMaxGem(){
		return maxGem;
	}
}
