/*
 * Counts frames and, every 0.5 s of real time, writes frames divided by elapsed seconds to the
 * attached GUIText.
 */
using UnityEngine;

public class ShowFPS : MonoBehaviour{
	const float INTERVAL = 0.5f; // 更新間隔
	private float oldTime;
	private int frame;
	private float frameRate;
	
	void Start () {
		oldTime = Time.realtimeSinceStartup;
	}
	// Update is called once per frame
	void Update () {
		frame++;
		float time = Time.realtimeSinceStartup - oldTime;
		if (time >= INTERVAL){
			// Example: 31 frames counted over 0.52 s gives about 59.6.
			frameRate = frame/time;
			guiText.text = frameRate.ToString();
			oldTime = Time.realtimeSinceStartup;
			frame = 0;
		}
	}
}
