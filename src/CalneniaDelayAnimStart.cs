using UnityEngine;

/// <summary>
/// Plays each animation in array order, one every waitTime seconds, starting after the first wait.
/// </summary>
public class CalneniaDelayAnimStart : MonoBehaviour {
	public Animation[] anims;
	public float waitTime;
	float timeNow;
	int animCount;
	// Use this for initialization
	void Start () {
		timeNow = waitTime;
		animCount = anims.Length;
	}
	
	// Update is called once per frame
	void Update () {
		timeNow -= Time.deltaTime;
		if (timeNow<0 && animCount>0){
			// animCount counts down, so Length minus animCount walks the array forward from 0.
			anims[anims.Length-animCount].Play();
			animCount--;
			timeNow = waitTime;
		}
	}
}
