using UnityEngine;

public class UIDronborn : MonoBehaviour {
	public GameObject obj;
	public string[] animationName;
	public float delayTime;
	int animNow = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Plays the clips in animationName in order on each call, wrapping to the first after the
	/// last.
	/// </summary>
	public void PlayAnim(){
		obj.animation.Play(animationName[animNow]);
		animNow++;
		if (animNow >= animationName.Length){
			animNow = 0;
		}
	}
	void OnClick(){
		PlayAnim();
	}
}
