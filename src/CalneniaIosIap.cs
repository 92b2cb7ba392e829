/*
 * Holds the same three product IDs and coin amounts as the Android purchase class, plus label and
 * save-key fields, but declares no methods of its own.
 */
using UnityEngine;

public class CalneniaIosIap : MonoBehaviour {
	private const string productID0 = "com.calnenia.lastboss2.iap00";
	private const string productID1 = "com.calnenia.lastboss2.iap01";
	private const string productID2 = "com.calnenia.lastboss2.iap02";
	static int[] addCoin = {1000,5000,15000};

	public static string[] productIDs;

 	public UILabel[] nameLabels;
	public UILabel[] priceLabels;
	public GameObject labelManageObj;
	public string labelResetMethod;
	private static bool IsInited = false;
	public string saveDataName;
} //class CalneniaIosIap
