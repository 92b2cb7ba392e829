/*
 * Loops a UISprite through spriteSet, showing each entry's spriteName for that entry's time before
 * advancing and wrapping to the first entry. Init only loads the first entry's duration and does
 * not assign its sprite name.
 */
using UnityEngine;
using System;
[Serializable]
public class AnimSet{
	public string spriteName;
	public float time;
}

public class CalneniaSpriteAnimation : MonoBehaviour {
	//アニメーションさせるスプライトの名前
	public AnimSet[] spriteSet;
	//現在のスプライト
	int spriteNow;
	//スプライトの最大値
	int spriteMax;
	//スプライトを切り替える間隔
	float timeNow;
	UISprite sprite;
	public bool isFeaverMode;
	void Start () {
		Init();
	}

	void Update () {
		timeNow -= Time.deltaTime;
		if(timeNow < 0f){
			ChangeSprite();
		}
		
	}
	void Init(){
		sprite = gameObject.GetComponent<UISprite>();
		spriteMax = spriteSet.Length;
		timeNow = spriteSet[spriteNow].time;
	}
	void ChangeSprite(){
		spriteNow++;
		if (spriteNow >= spriteMax){
			spriteNow = 0;
		}
		sprite.spriteName = spriteSet[spriteNow].spriteName;
		timeNow = spriteSet[spriteNow].time;
		if(isFeaverMode){
			// In feaver mode every frame lasts a third as long, so a 0.3 s entry shows for 0.1 s.
			timeNow/=3f;
		}
	}
}
