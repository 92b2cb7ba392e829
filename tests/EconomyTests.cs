// Upgrades, the coin shop, debug flags, start values, scene flow.
public class EconomyTests : EngineTest {
	/// <summary>
	/// Set by Director and Powerup so the tests can read what the components write to these labels
	/// and this sprite.
	/// </summary>
	UILabel coins, price;
	UISprite gauge;

	/// <summary>
	/// Builds a GemDirector on the same coin pref as the button. Tests then read coins.text to see
	/// the count shown after a purchase.
	/// </summary>
	GemDirector Director() {
		coins = Add<UILabel>("coins");
		return Add<GemDirector>("director", d => { d.coinFlagName = "coin"; d.coinLabel = coins; });
	}

	/// <summary>
	/// The price at index n is the cost of going from level n to n+1. At saved level 0 the label
	/// reads 100, at level 1 it reads 1200, and at level 2, the last one, nothing is left to buy.
	/// </summary>
	UIPowerupButton Powerup() {
		GemDirector director = Director();
		gauge = Add<UISprite>("gauge");
		price = Add<UILabel>("price");
		return Add<UIPowerupButton>("powerup", b => {
			b.coinFlagName = "coin";
			b.levelFlagName = "gemSpeed";
			// The value saved to "gemSpeed" is levels at the new level: buying from level 0 stores
			// 8, and buying from level 1 stores 6.
			b.levels = new[] { 10f, 8f, 6f };
			b.prices = new[] { 100, 1200 };
			// This format groups thousands, which is why the second price reads "1,200".
			b.priceFormat = "#,0";
			b.gaugeSprite = gauge;
			b.priceLabel = price;
			b.manager = director;
		});
	}

	[Fact]
	public void UpgradePaysSavesTheLevelAndShowsTheCoins() {
		// 150 coins covers the first price of 100 and leaves 50.
		PlayerPrefs.SetInt("coin", 150);
		UIPowerupButton button = Powerup();
		Assert.Equal("100", price.text);
		// The gauge shows level / (levels.Length - 1): 0/2 = 0 before buying, 1/2 = 0.5 after one
		// purchase, and 2/2 = 1 at the last level.
		Assert.Equal(0f, gauge.fillAmount);
		// OnClick is delivered by SendMessage, the way a UI button would call it.
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(50, PlayerPrefs.GetInt("coin", 0));
		Assert.Equal(8f, PlayerPrefs.GetFloat("gemSpeed", 0f));
		// The level counter is kept under the level flag name with "level" appended, apart from
		// the value itself.
		Assert.Equal(1, PlayerPrefs.GetInt("gemSpeedlevel", 0));
		Assert.Equal("50", coins.text);
		Assert.Equal("1,200", price.text);
		Assert.Equal(0.5f, gauge.fillAmount);
	}

	[Fact]
	public void TooFewCoinsAndTheLastLevelBuyNothing() {
		PlayerPrefs.SetInt("coin", 1000);
		// At level 1 the next price is 1200, so the first click with 1000 coins must change
		// nothing.
		PlayerPrefs.SetInt("gemSpeedlevel", 1);
		UIPowerupButton button = Powerup();
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(1000, PlayerPrefs.GetInt("coin", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("gemSpeedlevel", 0));
		// 1300 covers 1200 and leaves 100, and the level moves to 2.
		PlayerPrefs.SetInt("coin", 1300);
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(6f, PlayerPrefs.GetFloat("gemSpeed", 0f));
		Assert.Equal("0", price.text);
		Assert.Equal(1f, gauge.fillAmount);
		// At the last level a click changes neither coins nor level, even with coins left.
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(100, PlayerPrefs.GetInt("coin", 0));
		Assert.Equal(2, PlayerPrefs.GetInt("gemSpeedlevel", 0));
	}

	// The shop's init and isInited are static, as in the game: one session of the shop, in order.
	[Fact]
	public void CoinShopAddsCoinsOnlyForPaidProductsAfterInit() {
		// Culture decides the language of the purchase message, as the ja-JP check below shows.
		Language("en-US");
		AndroidInAppPurchaseManager billing = AndroidInAppPurchaseManager.instance;
		string[] skus = { "com.calnenia.lastboss2.iap00", "com.calnenia.lastboss2.iap01", "com.calnenia.lastboss2.iap02" };
		for (int i = 0; i < 3; i++) billing.store[skus[i]] = new GoogleProductTemplate { title = "Pack" + i, price = "$" + (i + 1) };
		GemDirector director = Director();
		UILabel[] names = { Add<UILabel>("name0"), Add<UILabel>("name1"), Add<UILabel>("name2") };
		UILabel[] prices = { Add<UILabel>("price0"), Add<UILabel>("price1"), Add<UILabel>("price2") };
		CalneniaAndroidIab shop = Add<CalneniaAndroidIab>("shop", s => {
			s.nameLabels = names;
			s.priceLabels = prices;
			s.labelManageObj = director.gameObject;
			s.labelResetMethod = "UiReset";
			s.saveDataName = "coin";
		});
		// One frame starts the shop without initing it.
		Engine.Frame();
		// Before init, a paid purchase adds no coins and the product stays in the paid set.
		billing.paid.Add(skus[0]);
		shop.purchase(0);
		Engine.Run(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("coin", 0));
		Assert.Contains(skus[0], billing.paid);

		// Init completes only once the engine runs, so isInited is still false right after the
		// message.
		shop.gameObject.SendMessage("init");
		Assert.False(CalneniaAndroidIab.isInited);
		Engine.Run(0.1f);
		Assert.True(CalneniaAndroidIab.isInited);
		// Name labels show coin amounts, not the product titles, while price labels copy the store
		// prices.
		Assert.Equal(new[] { "1000", "5000", "15000" }, names.Select(l => l.text));
		Assert.Equal(new[] { "$1", "$2", "$3" }, prices.Select(l => l.text));

		// Product 1 was never marked paid, so buying it adds nothing.
		shop.purchase(1);
		Engine.Run(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("coin", 0));
		// A paid product adds its 1000 coins, updates the coin label and shows one success message
		// that includes the title.
		shop.purchase(0);
		Engine.Run(0.1f);
		Assert.Equal(1000, PlayerPrefs.GetInt("coin", 0));
		Assert.Equal("1000", coins.text);
		Assert.Equal("AndroidMessage Success: Pack0 is purchased.", Assert.Single(Said("AndroidMessage")));
		// Buying the same product again adds nothing more.
		shop.purchase(0);
		Engine.Run(0.1f);
		Assert.Equal(1000, PlayerPrefs.GetInt("coin", 0));

		// Switching culture mid-session changes the message language. Product 2 adds 15000, so the
		// total goes from 1000 to 16000.
		Language("ja-JP");
		billing.paid.Add(skus[2]);
		shop.purchase(2);
		Engine.Run(0.1f);
		Assert.Equal(16000, PlayerPrefs.GetInt("coin", 0));
		Assert.Equal("AndroidMessage 成功: Pack2の購入が完了しました。", Said("AndroidMessage").Last());

		// Consuming a product that is not owned logs an error and adds no coins.
		shop.consume(1);
		Assert.Contains("Error:You do not own product to consume it", Engine.log);
		Engine.Run(0.1f);
		Assert.Equal(16000, PlayerPrefs.GetInt("coin", 0));
	}

	/// <summary>
	/// Heights 50 above and below 640 (690 and 590). The debug component treats the upper one as
	/// full open and the lower one as full close.
	/// </summary>
	const float open = 1280 / 2 + 50, close = 1280 / 2 - 50;

	[Fact]
	public void DebugFullOpenAndFullClose() {
		// Full open sets all 20 zukanOk flags, builds an order ending with levelOrder19 = 19, sets
		// level to 20 and sets the ending flag.
		Add<CalneniaFlagDebug>("debug", d => d.debugMode = true);
		Engine.Click(10f, open);
		Engine.Frame();
		Assert.All(Enumerable.Range(0, 20), i => Assert.Equal(1, PlayerPrefs.GetInt("zukanOk" + i.ToString("00"), 0)));
		Assert.Equal(19, PlayerPrefs.GetInt("levelOrder19", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("isOrderCreated", 0));
		Assert.Equal(20, PlayerPrefs.GetInt("level", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("ending", 0));
		// Non-start values, so full close can be seen restoring gemSpeed to 10 and the others to
		// 0.
		PlayerPrefs.SetInt("coin", 500);
		PlayerPrefs.SetFloat("gemSpeed", 4f);
		PlayerPrefs.SetInt("gemMaxlevel", 3);
		Engine.Click(10f, close);
		Engine.Frame();
		// Defaults of 1 make a missing key fail, so each 0 proves the key was written.
		Assert.All(Enumerable.Range(0, 20), i => Assert.Equal(0, PlayerPrefs.GetInt("zukanOk" + i.ToString("00"), 1)));
		Assert.Equal(0, PlayerPrefs.GetInt("coin", 1));
		Assert.Equal(10f, PlayerPrefs.GetFloat("gemSpeed", 0f));
		Assert.Equal(0f, PlayerPrefs.GetFloat("gemLuck", 1f));
		Assert.Equal(0, PlayerPrefs.GetInt("gemMaxlevel", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("isOrderCreated", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("ending", 1));
	}

	[Fact]
	public void FullOpenFollowsASavedOrderAndNoButtonsWithoutDebugMode() {
		// Without debugMode the click does nothing, so level stays 0.
		Add<CalneniaFlagDebug>("debug");
		Engine.Click(10f, open);
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("level", 0));
		Add<CalneniaFlagDebug>("debug", d => d.debugMode = true);
		// Every saved order entry is 3, so only zukan entry 3 unlocks. This shows full open
		// follows a saved order instead of building a new one.
		PlayerPrefs.SetInt("isOrderCreated", 1);
		for (int i = 0; i < 20; i++) PlayerPrefs.SetInt("levelOrder" + i.ToString("00"), 3);
		Engine.Click(10f, open);
		Engine.Frame();
		Assert.Equal(new[] { 3 }, Enumerable.Range(0, 20).Where(i => PlayerPrefs.GetInt("zukanOk" + i.ToString("00"), 0) == 1));
	}

	[Fact]
	public void StartValueIsWrittenAtEveryStart() {
		// Set to 0 first so that reading 3 proves the start value was written over it.
		PlayerPrefs.SetInt("life", 0);
		Add<ResetSaveData>("reset", r => { r.saveName = "life"; r.startNum = 3; });
		Engine.Frame();
		Assert.Equal(3, PlayerPrefs.GetInt("life", 0));
	}

	[Fact]
	public void AutoLoadingLoadsTheSavedSceneAfterATenthOfASecond() {
		// Saved stage 1 picks index 1 of sceneName, which is "Main".
		PlayerPrefs.SetInt("stage", 1);
		Add<CalneniaAutoLoading>("loading", l => { l.sceneName = new[] { "Title", "Main" }; l.flagName = "stage"; });
		// Nothing has loaded at 0.05 s, but the scene has loaded by 0.15 s.
		Engine.Run(0.05f);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void TapSkipsToTheNextScene() {
		Add<CalneniaTapToSkip>("skip", s => s.nextScene = "Main");
		Engine.Run(0.5f);
		Assert.Null(Application.loadedLevelName);
		// Releasing touch 0 loads the next scene, and the load empties the scene.
		Engine.Release(0);
		Engine.Frame();
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Empty(Engine.scene);
	}
}
