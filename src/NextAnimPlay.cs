using UnityEngine;

/// <summary>
/// Queues the named clips to play one after another after the current one.
/// </summary>
public class NextAnimPlay : MonoBehaviour {
	public string[] nextAnim;
	// Use this for initialization
	void Start () {
		foreach (string name in nextAnim){
			animation.PlayQueued(name,QueueMode.CompleteOthers);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
