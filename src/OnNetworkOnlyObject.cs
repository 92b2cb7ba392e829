using UnityEngine;

/// <summary>
/// Hides this object when the device has no network.
/// </summary>
public class OnNetworkOnlyObject : MonoBehaviour {
	void Start () {
		if (Application.internetReachability == NetworkReachability.NotReachable){
			gameObject.SetActive(false);
		}else{

		}

	}
	
	// Update is called once per frame
	void Update () {
	}
}
