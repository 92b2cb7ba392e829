/*
 * Shows an icon ad, found by object name in Awake, while this component is enabled, and hides it
 * when disabled.
 */
using UnityEngine;

public class CalneniaNendIconAd : MonoBehaviour {
	public NendAdIcon nendIcon;

	void Awake () {
		nendIcon = GameObject.Find("NendIconAd").GetComponent<NendAdIcon>();
	}

	void OnEnable () {
		if (nendIcon != null)
			nendIcon.Show();
	}

	void OnDisable () {
		if (nendIcon != null)
			nendIcon.Hide();
	}
}
