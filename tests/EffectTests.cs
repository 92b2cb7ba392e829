// Animations, effects, timers, frame rate, screen size, screenshots, online-only objects.
public class EffectTests : EngineTest {
	/// <summary>
	/// Builds an active object with an Animation holding the named clips; no setup runs before it
	/// enables.
	/// </summary>
	static Animation Animated(string name, params string[] clips) {
		Animation anim = new GameObject(name).AddComponent<Animation>();
		foreach (string clip in clips) anim.AddClip(clip);
		return anim;
	}

	[Fact]
	public void DelayedAnimationsPlayInOrderOneEveryWait() {
		Animation[] anims = { Animated("a", "a0"), Animated("b", "b0"), Animated("c", "c0") };
		Add<CalneniaDelayAnimStart>("delay", d => { d.anims = anims; d.waitTime = 0.5f; });
		// Nothing plays at 0.45 s and a0 starts by 0.55 s. After that one more clip starts every
		// further 0.5 s, in array order.
		Engine.Run(0.45f);
		Assert.All(anims, a => Assert.Null(a.playing));
		Engine.Run(0.1f);
		Assert.Equal(new[] { "a0", null, null }, anims.Select(a => a.playing));
		Engine.Run(0.5f);
		Assert.Equal(new[] { "a0", "b0", null }, anims.Select(a => a.playing));
		Engine.Run(0.5f);
		Assert.Equal(new[] { "a0", "b0", "c0" }, anims.Select(a => a.playing));
	}

	[Fact]
	public void RandomAnimationPlaysOneClipAtARandomSpeed() {
		Animation anim = Animated("random", "idle", "jump");
		anim["idle"].speed = anim["jump"].speed = 5f;
		// Disabled while the component is added, so its enable logic runs after isSpeedRandom is
		// set.
		anim.gameObject.SetActive(false);
		anim.gameObject.AddComponent<CalneniaRandomAnimPlay>().isSpeedRandom = true;
		anim.gameObject.SetActive(true);
		// Speed is replaced, not scaled: both clips were set to 5, yet the chosen one ends within
		// 0.75 to 1.25.
		Assert.Contains(anim.playing, new[] { "idle", "jump" });
		Assert.InRange(anim[anim.playing].speed, 0.75f, 1.25f);
	}

	[Fact]
	public void NextAnimationsAreQueued() {
		Animation anim = Animated("next", "first");
		anim.gameObject.AddComponent<NextAnimPlay>().nextAnim = new[] { "second", "third" };
		Engine.Frame();
		Assert.Equal(new[] { "second", "third" }, anim.queued);
	}

	[Fact]
	public void ClicksPlayTheClipsInTurnAndWrap() {
		// Three clicks over two clips: the index wraps, so the third click plays "a" again.
		Animation anim = Animated("dron", "a", "b");
		UIDronborn button = Add<UIDronborn>("button", d => { d.obj = anim.gameObject; d.animationName = new[] { "a", "b" }; });
		var played = new List<string>();
		for (int i = 0; i < 3; i++) {
			button.gameObject.SendMessage("OnClick");
			played.Add(anim.playing);
		}
		Assert.Equal(new[] { "a", "b", "a" }, played);
	}

	static UISprite SpriteAnimation(bool fever) {
		UISprite sprite = Add<UISprite>("sprite", s => s.spriteName = "s0");
		CalneniaSpriteAnimation anim = sprite.gameObject.AddComponent<CalneniaSpriteAnimation>();
		// s0 shows for 0.3 s and s1 for 0.6 s, a 0.9 s loop.
		anim.spriteSet = new[] { new AnimSet { spriteName = "s0", time = 0.3f }, new AnimSet { spriteName = "s1", time = 0.6f } };
		anim.isFeaverMode = fever;
		return sprite;
	}

	[Fact]
	public void SpriteAnimationLoopsEachSpriteForItsTime() {
		// Still s0 at 0.25 s, s1 at 0.5 s and still s1 at 0.8 s. At 1.0 s, past the 0.9 s loop, it
		// is back on s0.
		UISprite sprite = SpriteAnimation(false);
		Engine.Run(0.25f);
		Assert.Equal("s0", sprite.spriteName);
		Engine.Run(0.25f);
		Assert.Equal("s1", sprite.spriteName);
		Engine.Run(0.3f);
		Assert.Equal("s1", sprite.spriteName);
		Engine.Run(0.2f);
		Assert.Equal("s0", sprite.spriteName);
	}

	[Fact]
	public void FeverModeRunsThreeTimesAsFast() {
		UISprite sprite = SpriteAnimation(true);
		Engine.Run(0.35f);
		Assert.Equal("s1", sprite.spriteName);
		Engine.Run(0.2f);
		Assert.Equal("s0", sprite.spriteName);
		Engine.Run(0.1f);
		Assert.Equal("s1", sprite.spriteName);
	}

	[Fact]
	public void EffectFliesToItsGoalAndGoesHalfASecondAfterArriving() {
		var goal = new Vector3(300f, 400f, 0f);
		// The effect moves at 600 units a second toward the goal at (300, 400, 0).
		MoveGetEffect effect = Add<MoveGetEffect>("effect", e => { e.goalPos = goal; e.speed = 600f; });
		Engine.Frame();
		// Counts frames. The loop below stops within 30 units of the goal or at 600 frames, and
		// the assert after it fails if the cap was reached.
		int frames = 1;
		while (Vector3.Distance(goal, effect.transform.localPosition) > 30f && frames++ < 600) Engine.Frame();
		Assert.True(frames < 600);
		Assert.Equal(0f, effect.transform.localPosition.z);
		// The effect is removed about half a second after arriving: still present at 0.45 s and
		// gone by 0.55 s.
		Engine.Run(0.45f);
		Assert.NotNull(GameObject.Find("effect"));
		Engine.Run(0.1f);
		Assert.Null(GameObject.Find("effect"));
	}

	[Fact]
	public void AutoDestroyAndDelayedActivation() {
		// The two timers run side by side. obj turns on between 0.45 and 0.55 s, and the destroy
		// object goes between 0.95 and 1.05 s.
		Add<calneniaAutoDestroy>("destroy", d => d.destroyTime = 1f);
		GameObject obj = Hidden("later");
		Add<calneniaDelayActive>("delay", d => { d.delayTime = 0.5f; d.obj = obj; });
		Engine.Run(0.45f);
		Assert.False(obj.activeSelf);
		Engine.Run(0.1f);
		Assert.True(obj.activeSelf);
		Engine.Run(0.4f);
		Assert.NotNull(GameObject.Find("destroy"));
		Engine.Run(0.1f);
		Assert.Null(GameObject.Find("destroy"));
	}

	[Fact]
	public void FrameRateIsSetAndShown() {
		Add<SetFPS>("setFps", s => s.fps = 30);
		GameObject go = Hidden("fps");
		GUIText text = go.AddComponent<GUIText>();
		go.AddComponent<ShowFPS>();
		go.SetActive(true);
		// No text appears before half a second. After that, at 30 frames a second, the shown value
		// must fall within 29 to 33.
		Engine.Run(0.45f);
		Assert.Null(text.text);
		Engine.Run(0.1f);
		Assert.Equal(30, Application.targetFrameRate);
		Assert.InRange(float.Parse(text.text), 29f, 33f);
	}

	[Fact]
	public void ScreenSizeIsShown() {
		// Screen size is set before the component starts, since it is read within the first frame.
		Screen.width = 640;
		Screen.height = 960;
		GUIText width = Add<GUIText>("width"), height = Add<GUIText>("height");
		Add<calneniaCheckScreenSize>("check", c => { c.widthText = width; c.heightText = height; });
		Engine.Frame();
		Assert.Equal("640", width.text);
		Assert.Equal("960", height.text);
	}

	[Fact]
	public void ScreenshotsOnCAndOfEachItem() {
		Add<calneniaScreenCapture>("capture", c => c.captureSize = 2);
		Engine.Frame();
		// The level load in between shows the capture component still reacts to C afterwards.
		Application.LoadLevel("Next");
		Engine.Release(KeyCode.C);
		Engine.Frame();
		// Each file name holds realtimeSinceStartup at capture time plus the multiplier 2, so two
		// presses a frame apart give different names.
		string first = "CaptureScreenshot " + Time.realtimeSinceStartup + ".png x2";
		Engine.Release(KeyCode.C);
		Engine.Frame();
		Assert.Equal(new[] { first, "CaptureScreenshot " + Time.realtimeSinceStartup + ".png x2" }, Said("CaptureScreenshot"));
		Assert.NotEqual(first, Said("CaptureScreenshot")[1]);
		// Items start hidden. Each is shown for about a second, captured under its own name with
		// multiplier 0, then hidden before the next one.
		GameObject a = Hidden("itemA"), b = Hidden("itemB");
		Add<calneniaItemCapture>("items", c => c.captureItems = new[] { a, b });
		Engine.Frame();
		Assert.True(a.activeSelf);
		Engine.Run(1.05f);
		Assert.False(a.activeSelf);
		Assert.True(b.activeSelf);
		Engine.Run(1f);
		Assert.False(b.activeSelf);
		// Substring(18) drops the 18-character "CaptureScreenshot " prefix.
		Assert.Equal(new[] { "itemA.png x0", "itemB.png x0" }, Said("CaptureScreenshot").Skip(2).Select(l => l.Substring(18)));
	}

	[Fact]
	public void OnlineOnlyObjectHidesWithoutNetwork() {
		// The first object starts while unreachable and stays hidden after reachability changes.
		Application.internetReachability = NetworkReachability.NotReachable;
		GameObject offline = Add<OnNetworkOnlyObject>("offline").gameObject;
		Engine.Frame();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		GameObject online = Add<OnNetworkOnlyObject>("online").gameObject;
		Engine.Frame();
		Assert.False(offline.activeSelf);
		Assert.True(online.activeSelf);
	}
}
