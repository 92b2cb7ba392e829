using UnityEngine;

/// <summary>
/// Shows the saved coin count; purchases call UiReset after they change it.
/// </summary>
public class GemDirector : MonoBehaviour {
	public string coinFlagName;
	public UILabel coinLabel;

	public void UiReset(){
		coinLabel.text = PlayerPrefs.GetInt(coinFlagName,0).ToString();
	}
}
