using UnityEngine;
using System.Collections;

/// <summary>
/// Calnenia item capture.
/// </summary>
public class calneniaItemCapture : MonoBehaviour {

	/// <summary>
	/// The capture items.
	/// </summary>
	public GameObject[] captureItems;

	// Use this for initialization
	/// <summary>
	/// Start this instance.
	/// </summary>
	IEnumerator Start () {

		foreach (GameObject captureItem in captureItems) {

			captureItem.SetActive(true);

			// The file name comes from the object name, so duplicate names overwrite.
			Application.CaptureScreenshot(captureItem.name + ".png");
			// Waiting lets the capture finish while only this item is shown.
			yield return new WaitForSeconds(1f);
			
			captureItem.SetActive(false);
		}

	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () {
	
	}
}
