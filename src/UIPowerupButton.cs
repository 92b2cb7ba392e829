/*
 * Upgrade button that spends saved coins to raise a stat one level. The price for the next level
 * comes from prices, and the stored stat value comes from levels. Coins, level index and stat
 * value all live in PlayerPrefs under the configured names, and a gauge shows progress.
 */
using UnityEngine;

public class UIPowerupButton : MonoBehaviour {
	public string coinFlagName;
	public string levelFlagName;
	public float[] levels;
	public int[] prices;
	public string priceFormat;
	public UISprite gaugeSprite;
	public UILabel priceLabel;
	public GemDirector manager;
	int coinNow = 0;
	int levelNow = 0;
	// Use this for initialization

	void OnEnable(){
		ResetUI();
	}
	void Update () {
	}

	void OnClick(){
		ResetUI();
		// ResetUI runs first so the check uses the current saved coins and level, not values
		// cached since OnEnable.
		if ((levelNow < prices.Length) &&(coinNow >= prices[levelNow])){
			Debug.Log("UIPowerupButton:buy:coin"+coinNow.ToString()+"price"+prices[levelNow].ToString());
			coinNow -= prices[levelNow];
			PlayerPrefs.SetInt(coinFlagName,coinNow);
			levelNow++;
			PlayerPrefs.SetFloat(levelFlagName,levels[levelNow]);
			PlayerPrefs.SetInt(levelFlagName+"level",levelNow);
			ResetUI();
			manager.UiReset();
		}
	}

	void ResetUI(){
		coinNow = PlayerPrefs.GetInt(coinFlagName,0);
		levelNow = PlayerPrefs.GetInt(levelFlagName+"level",0);
		if (levelNow<prices.Length){
			priceLabel.text = prices[levelNow].ToString(priceFormat);
		}else{
			// At the last level, the label shows 0 formatted with priceFormat.
			priceLabel.text = 0.ToString(priceFormat);
		}
		// Example: level 2 of 4 prices fills the gauge to 0.5.
		gaugeSprite.fillAmount = (float)levelNow/prices.Length;

	}
}
