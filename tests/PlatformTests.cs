// Analytics, ads, more games, native popup, review, platform sign-in.
public class PlatformTests : EngineTest {
	[Fact]
	public void AnalyticsSessionFollowsPauseAndResume() {
		// Both components are added while the object is hidden, so each exists before either one
		// enables.
		GameObject go = Hidden("analytics");
		go.AddComponent<GoogleAnalyticsV3>();
		go.AddComponent<CalneniaGoogleAnalytics>();
		go.SetActive(true);
		Engine.Frame();
		Engine.Pause(false);
		Assert.Equal(new[] { "Analytics DispatchHits", "Analytics StartSession", "Analytics LogScreen home" }, Said("Analytics"));
		// A pause stops the session. The resume starts a new one and logs the home screen again.
		Engine.Pause(true);
		Engine.Pause(false);
		Assert.Equal(new[] { "Analytics StopSession", "Analytics StartSession", "Analytics LogScreen home" }, Said("Analytics").Skip(3));
	}

	[Fact]
	public void IconAdShowsOnEnableAndHidesOnDisable() {
		new GameObject("NendIconAd").AddComponent<NendAdIcon>();
		GameObject go = Add<CalneniaNendIconAd>("icon").gameObject;
		Engine.Frame();
		// Disabling hides the icon and enabling shows it again, giving Show, Hide, Show.
		go.SetActive(false);
		go.SetActive(true);
		Assert.Equal(new[] { "NendAdIcon Show", "NendAdIcon Hide", "NendAdIcon Show" }, Said("NendAdIcon"));
	}

	[Fact]
	public void DirectTapStartsWithItsSettings() {
		Add<DirectAdStart>("direct");
		Engine.Frame();
		// Start is logged once, with the icon position and orientation settings in the message.
		Assert.Equal(new[] { "DirectTap Start YOUR_DIRECTTAP_APP_ID icon 'bottom' orientation 2" }, Said("DirectTap"));
	}

	[Fact]
	public void OfferWallOpensATenthOfASecondAfterTheClick() {
		// The shared object is created before the wall. Without it nothing opens, as the test with
		// no such object shows.
		new GameObject("calneniaTapjoy").AddComponent<CalneniaTapjoy>();
		UITapjoyWall wall = Add<UITapjoyWall>("wall");
		Engine.Frame();
		wall.gameObject.SendMessage("OnClick");
		// The wall opens 0.1 s after the click: nothing at 0.05 s, opened by 0.15 s.
		Engine.Run(0.05f);
		Assert.Empty(Said("Tapjoy"));
		Engine.Run(0.1f);
		Assert.Equal(new[] { "Tapjoy ShowOffers" }, Said("Tapjoy"));
	}

	[Fact]
	public void VideoAdShowsAndSavesTheDay() {
		new GameObject("calneniaTapjoy").AddComponent<CalneniaTapjoy>();
		UIPlayVideoAd video = Add<UIPlayVideoAd>("video");
		Engine.Frame();
		video.gameObject.SendMessage("OnClick");
		Engine.Run(0.15f);
		Assert.Equal(new[] { "Tapjoy ShowVideo" }, Said("Tapjoy"));
		// The saved day is the year followed by the day of year, the same form Today builds.
		Assert.Equal(Today, PlayerPrefs.GetString("videoToday", ""));
	}

	[Fact]
	public void WithoutTapjoyObjectNothingOpensAndNoDayIsSaved() {
		UITapjoyWall wall = Add<UITapjoyWall>("wall");
		UIPlayVideoAd video = Add<UIPlayVideoAd>("video");
		Engine.Frame();
		wall.gameObject.SendMessage("OnClick");
		video.gameObject.SendMessage("OnClick");
		Engine.Run(0.5f);
		Assert.Empty(Said("Tapjoy"));
		// A default of "none" proves no key was written.
		Assert.Equal("none", PlayerPrefs.GetString("videoToday", "none"));
	}

	[Fact]
	public void MoreGamesOpensTheStorePageOffAJapaneseSystem() {
		// Outside Japanese culture the click opens the store page after delayTime: nothing at 0.4
		// s, opened by 0.6 s.
		Language("en-US");
		CalneniaMoreGamesAd more = Add<CalneniaMoreGamesAd>("more", m => m.delayTime = 0.5f);
		Engine.Frame();
		more.gameObject.SendMessage("OnClick");
		Engine.Run(0.4f);
		Assert.Empty(Said("OpenURL"));
		Engine.Run(0.2f);
		Assert.Equal(new[] { "OpenURL https://play.google.com/store/apps/developer?id=calnenia" }, Said("OpenURL"));
	}

	[Fact]
	public void MoreGamesShowsTheGameFeatWallOnAJapaneseSystem() {
		// Under ja-JP the click calls into the Android side within a frame instead of opening a
		// URL.
		Language("ja-JP");
		CalneniaMoreGamesAd more = Add<CalneniaMoreGamesAd>("more");
		Engine.Frame();
		more.gameObject.SendMessage("OnClick");
		Engine.Frame();
		Assert.Empty(Said("OpenURL"));
		Assert.Equal(new[] { "Android jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController.show(com.unity3d.player.UnityPlayer.currentActivity)" }, Said("Android"));
	}

	[Fact]
	public void NativePopupShowsOnEnable() {
		Add<UIButtonNativePopup>("popup", p => { p.titleText = "Hello"; p.messageText = "Welcome"; });
		// Without isShowInClick the popup shows as soon as the object enables, inside Add.
		Assert.Equal(new[] { "AndroidMessage Hello: Welcome" }, Said("AndroidMessage"));
	}

	[Fact]
	public void NativePopupOnClickAndOnlyOnce() {
		// With isShowInClick and isOnlyOnce, two clicks show a single popup and set the once flag
		// to 1.
		UIButtonNativePopup click = Add<UIButtonNativePopup>("click", p => { p.titleText = "T"; p.messageText = "click"; p.isShowInClick = true; p.isOnlyOnce = true; p.onceFlagName = "clickOnce"; });
		Assert.Empty(Said("AndroidMessage"));
		click.gameObject.SendMessage("OnClick");
		click.gameObject.SendMessage("OnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("clickOnce", 0));
		GameObject enable = Add<UIButtonNativePopup>("enable", p => { p.titleText = "T"; p.messageText = "enable"; p.isOnlyOnce = true; p.onceFlagName = "enableOnce"; }).gameObject;
		// A popup already shown on enable with isOnlyOnce does not show again on re-enable or on a
		// click, so exactly two messages appear.
		enable.SetActive(false);
		enable.SetActive(true);
		enable.SendMessage("OnClick");
		Assert.Equal(new[] { "AndroidMessage T: click", "AndroidMessage T: enable" }, Said("AndroidMessage"));
	}

	[Fact]
	public void ReviewOpensTheRatingPage() {
		Add<UIButtonReview>("review").gameObject.SendMessage("OnClick");
		Assert.Equal(new[] { "Rating page market://details?id=com.example.lastboss2" }, Said("Rating page"));
	}

	[Fact]
	public void SignInFailureIsLogged() {
		// On the fresh engine authentication fails, and the failure is logged after a frame.
		Add<GameCenterStart>("gameCenter");
		Engine.Frame();
		Assert.Contains("Failed to authenticate", Engine.log);
	}
}
