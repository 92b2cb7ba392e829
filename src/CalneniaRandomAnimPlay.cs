using UnityEngine;

/// <summary>
/// Each time it is enabled, plays a random clip from this object's Animation.
/// </summary>
public class CalneniaRandomAnimPlay : MonoBehaviour {
	public bool isSpeedRandom;
	//animationListFromAnimation no params.
	string[] animList;
	// Use this for initialization
	void OnEnable(){
		SetAnimList ();
		string animName = animList[Random.Range(0,animList.Length)];
		// The Animation needs at least one clip, or the random index has nothing to pick.
		animation.Play (animName);
		if (isSpeedRandom){
			// Speed is randomised between 0.75x and 1.25x.
			animation[animName].speed = Random.Range(0.75f,1.25f);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}

	void SetAnimList(){
		int n = 0;
		animList = new string[animation.GetClipCount()];
		foreach(AnimationState state in animation)
		{
			animList[n] = state.name;
			n++;
		}
	}
}
