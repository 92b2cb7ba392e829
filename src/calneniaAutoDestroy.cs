/*
 * Destroys its game object destroyTime seconds after Start runs.
 */
using UnityEngine;
using System.Collections;

public class calneniaAutoDestroy : MonoBehaviour {
	public float destroyTime = 0f;

	void Start () {
		StartCoroutine("doDestroy");
		
	}
	IEnumerator doDestroy(){

		yield return new WaitForSeconds(destroyTime);
		Destroy(gameObject);
		
		
	}
}
