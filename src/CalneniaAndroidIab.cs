using UnityEngine;

/// <summary>
/// Sells three coin packs through Google billing; coins are credited only when a purchase is
/// consumed, never when it is bought.
/// </summary>
public class CalneniaAndroidIab : MonoBehaviour {
	private const string productID0 = "com.calnenia.lastboss2.iap00";
	private const string productID1 = "com.calnenia.lastboss2.iap01";
	private const string productID2 = "com.calnenia.lastboss2.iap02";

	public const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";
	public static string[] productIDs;

	/// <summary>
	/// Matched to productIDs by position, so index 1 grants 5000 coins for the iap01 pack.
	/// </summary>
	static int[] addCoin = {1000,5000,15000};

 	public UILabel[] nameLabels;
	public UILabel[] priceLabels;
	public GameObject labelManageObj;
	public string labelResetMethod;

	private static bool _isInited = false;
	private static bool ListnersAdded = false;
	public string saveDataName;

	void Start () {
		// init reads productIDs, so it has to run after Start; a foreach over the still-null array
		// throws.
		productIDs = new string[] { productID0, productID1, productID2 };
	}

	public void init() {
		// Without this guard, a second call would add every handler again, and each consume would
		// then credit coins twice.
		if (ListnersAdded)
			return;
		
		foreach(string sku in productIDs)
			AndroidInAppPurchaseManager.instance.addProduct(sku);

		//Event Reciving
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;     	//Fired when product was purchased
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;     	//Fired when product was consumed
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected; 	//Fired Up when connected to Billing and it's ready to go.

		//initilizing
		AndroidInAppPurchaseManager.instance.loadStore(base64EncodedPublicKey);

		ListnersAdded = true;
	} //init

	/*****************
	 * API
	 *****************/
	public void purchase(int SKU) {
		Debug.Log("CalneniaAndroidIab:purchase");
		// Ignored until product details have loaded, because _isInited is only set in
		// OnRetriveProductsFinised.
		if (isInited) {
			AndroidInAppPurchaseManager.instance.purchase(productIDs[SKU]);
		}
	} //purchase

	public void consume(int SKU) {
		Debug.Log("CalneniaAndroidIab:consume");
		if (isInited) {
			// Only owned products can be consumed; the store refuses to sell a pack again until
			// its last purchase is consumed.
			if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(productIDs[SKU])) {
				AndroidInAppPurchaseManager.instance.consume(productIDs[SKU]);
			} else {
				Debug.LogError("Error:You do not own product to consume it");
			}
		} else {
			Debug.LogError("Error:PaymnetManagerExample not yet inited");
		}
	} //consume

	public static bool isInited {
		get { return _isInited; }
	} //isInited()

	void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
		Debug.Log("CalneniaAndroidIab:OnProcessingPurchasedProduct");
		//You should never add product to player invnetory here
		//All purchases and consumes and recorders to Google inventory
		//You can load player inventory and check what is alredy purchased and what is not
		//If you did not consume product before, it wont let you to purchase it
		//Money cash in only after product was consumed, to make sure player will not stay without money
		switch(purchase.SKU)
		{
		// Coins are not granted here; the consume result triggers the credit in
		// OnProcessingConsumeProduct.
		case productID0:
			consume (0);
			break;
		case productID1:
			consume (1);
			break;
		case productID2:
			consume (2);
			break;
		}
	} //OnProcessingPurchasedProduct

	void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
		Debug.Log("CalneniaAndroidIab:OnProcessingConsumeProduct");
		// Read, add, write: a saved 1200 plus the 5000 pack becomes 6200. An unknown SKU leaves
		// the value unchanged and the name blank.
		int	iOldCoin = PlayerPrefs.GetInt(saveDataName, 0);
		string productName = " ";
		switch(purchase.SKU)
		{
		case productID0:
			PlayerPrefs.SetInt(saveDataName, iOldCoin + addCoin[0]);
			productName = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(productIDs[0]).title;
			break;
		case productID1:
			PlayerPrefs.SetInt(saveDataName, iOldCoin + addCoin[1]);
			productName = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(productIDs[1]).title;
			break;
		case productID2:
			PlayerPrefs.SetInt(saveDataName, iOldCoin + addCoin[2]);
			productName = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(productIDs[2]).title;
			break;
		}
		//update label
		labelManageObj.SendMessage(labelResetMethod);

		// Compares the SystemLanguage enum name, so only exactly "Japanese" gets the Japanese
		// message.
		if("Japanese" != Application.systemLanguage.ToString()) {
			AndroidMessage.Create("Success", productName + " is purchased.");
		} else {
			AndroidMessage.Create("成功", productName + "の購入が完了しました。");
		}
	} //OnProcessingConsumeProduct


	/*****************
	 * CallBacks
	 *****************/
	//This event is fired after purchase is completed
	void OnProductPurchased(BillingResult result) {		 
		Debug.Log("CalneniaAndroidIab:OnProductPurchased");
		if(result.isSuccess) {
			//Do Product Consuming
			OnProcessingPurchasedProduct(result.purchase);
		} else {
			//or error, check result.responce and result.message for error info
		}
		
		Debug.Log("Purchased Responce: " + result.response.ToString() + " " + result.message);
	} //OnProductPurchased
	
	//This event is fired after product is consumed
	void OnProductConsumed(BillingResult result) {
		Debug.Log("CalneniaAndroidIab:OnProductConsumed");
		if (result.isSuccess) {
			//Do Product Consuming
			OnProcessingConsumeProduct(result.purchase);
		} else {
			//or error, check result.responce and result.message for error info
		}
		
		Debug.Log("Cousume Responce: " + result.response.ToString() + " " + result.message);
	} //OnProductConsumed
	
	//This event is fired after init billing service is finished
	void OnBillingConnected(BillingResult result) {
		Debug.Log("CalneniaAndroidIab:OnBillingConnected");
		// Removed so that setup completion is handled only once.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected; 
		
		if(result.isSuccess) {
			AndroidInAppPurchaseManager.instance.retrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised; 
		}
		
		Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
	} //OnBillingConnected
	
	
	void OnRetriveProductsFinised(BillingResult result) {
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised; 
		if(result.isSuccess) {
			// If retrieval fails this stays false, and purchase and consume do nothing.
			_isInited = true;
			UpdateStoreData();
		} else {
		}
	} //OnRetriveProductsFinised
	
	/// <summary>
	/// Consumes purchases left unconsumed by an earlier session, which credits their coins now.
	/// </summary>
	void UpdateStoreData() {
		Debug.Log("CalneniaAndroidIab:UpdateStoreData");
		//try to consume if necessary
		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(productID0)) {
			consume (0);
		}

		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(productID1)) {
			consume (1);
		}

		if(AndroidInAppPurchaseManager.instance.inventory.IsProductPurchased(productID2)) {
			consume (2);
		}

		// Labels are matched to packs by position: the first shows 1000, the second 5000.
		int index = 0;
		foreach(UILabel label in nameLabels) {
			label.text = addCoin[index].ToString();
			++index;
		}

		index = 0;
		foreach(UILabel label in priceLabels) {
			// Shows the store's price string from the retrieved product details.
			label.text = AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(productIDs[index]).price;
			++index;
		}
	} //UpdateStoreData
} //class CalneniaAndroidIab
