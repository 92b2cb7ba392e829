// Stand-in for the Android native plug-in (Google Play billing, native messages, local
// notifications, the share intent, the rating page). No device or store is reached: each keeps or
// reports what it was asked. Billing answers unpaid: a purchase succeeds only for a product that a
// test's own call put in `paid`, and its results arrive on a later frame, never inside the call.
using UnityEngine;

public class BillingResult {
	public bool isSuccess;
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;

	internal BillingResult(bool success, string sku, string message) {
		isSuccess = success;
		response = success ? 0 : 1;
		this.message = message;
		purchase = new GooglePurchaseTemplate { SKU = sku };
	}
}

public class GooglePurchaseTemplate {
	public string SKU;
}

public class GoogleProductTemplate {
	public string title;
	public string price;
}

public class AndroidInventory {
	internal readonly HashSet<string> purchased = new();
	internal readonly Dictionary<string, GoogleProductTemplate> details = new();

	public bool IsProductPurchased(string sku) => purchased.Contains(sku);
	public GoogleProductTemplate GetProductDetails(string sku) => details.GetValueOrDefault(sku);
}

public class AndroidInAppPurchaseManager {
	public static AndroidInAppPurchaseManager instance = new();
	public static Action<BillingResult> ActionProductPurchased;
	public static Action<BillingResult> ActionProductConsumed;
	public static Action<BillingResult> ActionBillingSetupFinished;
	public static Action<BillingResult> ActionRetrieveProducsFinished;

	public readonly AndroidInventory inventory = new();
	// The store's side, set by the example or a test: what the store lists, and payments made.
	public readonly Dictionary<string, GoogleProductTemplate> store = new();
	public readonly HashSet<string> paid = new();
	readonly List<string> products = new();

	public void addProduct(string sku) => products.Add(sku);

	public void loadStore(string base64EncodedPublicKey) {
		Engine.Later(() => ActionBillingSetupFinished?.Invoke(new BillingResult(true, null, "Billing connected")));
	}

	public void retrieveProducDetails() {
		Engine.Later(() => {
			foreach (string sku in products.Where(store.ContainsKey)) inventory.details[sku] = store[sku];
			ActionRetrieveProducsFinished?.Invoke(new BillingResult(true, null, "Details retrieved"));
		});
	}

	public void purchase(string sku) {
		Engine.Later(() => {
			bool ok = paid.Remove(sku);
			if (ok) inventory.purchased.Add(sku);
			ActionProductPurchased?.Invoke(new BillingResult(ok, sku, ok ? "Paid" : "Not paid"));
		});
	}

	public void consume(string sku) {
		Engine.Later(() => {
			bool ok = inventory.purchased.Remove(sku);
			ActionProductConsumed?.Invoke(new BillingResult(ok, sku, ok ? "Consumed" : "Not owned"));
		});
	}
}

public class AndroidMessage {
	public static AndroidMessage Create(string title, string message) {
		Engine.Report("AndroidMessage " + title + ": " + message);
		return new AndroidMessage();
	}
}

// Keeps the notifications waiting to be shown.
public class AndroidNotificationManager {
	public static AndroidNotificationManager instance = new();
	public readonly List<string> scheduled = new();

	public void CancelAllLocalNotifications() => scheduled.Clear();

	public int ScheduleLocalNotification(string title, string message, int time) {
		scheduled.Add(time + " s: " + title + " " + message);
		return scheduled.Count;
	}
}

public static class AndroidSocialGate {
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern) {
		Engine.Report("Share intent " + packageNamePattern + " " + caption + ": " + message + " [" + texture.name + "]");
	}
}

public static class AndroidNativeUtility {
	public static void OpenAppRatingPage(string url) => Engine.Report("Rating page " + url);
}
