// The collection book, its detail popup, the interstitial on close, sharing.
public class BookTests : EngineTest {
	/// <summary>
	/// Half-transparent black, set as the cells' notHaveColor; the tests compare cell colours with
	/// it through exact Color equality.
	/// </summary>
	static readonly Color notHave = new Color(0f, 0f, 0f, 0.5f);
	readonly ZukanStatus status = new ZukanStatus {
		spriteName = "chara", isHaveFlagName = "zukanOk",
		zukanStatus = new[] {
			new ZukanStatusData { name = "Slime", text1 = "Slime one", text2 = "Slime two" },
			new ZukanStatusData { name = "Bat", text1 = "Bat one", text2 = "Bat two" },
			new ZukanStatusData { name = "Golem", text1 = "Golem one", text2 = "Golem two" }
		}
	};
	/// <summary>
	/// Book sets these fields so the tests can check the list, the popup and the objects the popup
	/// shows or hides.
	/// </summary>
	GameObject list, popup, shown, hidden;
	ZukanPopup detail;

	// The book as its scene holds it: a cell prefab, the list root with a disabled grid and the popup.
	ZukanManager Book(bool textLabels = true) {
		GameObject cell = Engine.Prefab("cell");
		ZukanListSet set = cell.AddComponent<ZukanListSet>();
		set.status = status;
		set.notHaveColor = notHave;
		set.spriteObj = Child(cell, "sprite").AddComponent<UISprite>();
		set.numName = Child(cell, "label").AddComponent<UILabel>();
		GameObject book = Hidden("SW_zukan");
		list = Child(book, "list");
		list.AddComponent<UIGrid>().enabled = false;
		popup = Child(book, "popup");
		popup.SetActive(false);
		shown = Hidden("shown");
		hidden = new GameObject("hidden");
		detail = popup.AddComponent<ZukanPopup>();
		detail.status = status;
		detail.charaSprite = popup.AddComponent<UISprite>();
		detail.nameLabel = popup.AddComponent<UILabel>();
		// With textLabels false both text labels stay null; the popup test built that way still
		// expects the name label to be filled.
		detail.text1Label = textLabels ? popup.AddComponent<UILabel>() : null;
		detail.text2Label = textLabels ? popup.AddComponent<UILabel>() : null;
		detail.hideObj = new[] { hidden };
		detail.displayObj = new[] { shown };
		ZukanManager manager = book.AddComponent<ZukanManager>();
		manager.rootObj = book;
		manager.listObj = cell;
		manager.listRootObj = list;
		manager.popupObj = popup;
		manager.status = status;
		// The book is activated only after every field is wired, and one Frame runs so that Start
		// has run before any assertion.
		book.SetActive(true);
		Engine.Frame();
		return manager;
	}

	static ZukanListSet Cell(int n) {
		// "ListObj0" + n only produces the right name for n below 10, which holds for the three
		// entries here.
		return GameObject.Find("ListObj0" + n).GetComponent<ZukanListSet>();
	}

	[Fact]
	public void BookBuildsOneCellPerEntryAndRefreshesWhenShown() {
		PlayerPrefs.SetInt("zukanOk01", 1);
		ZukanManager manager = Book();
		// The labels are numbered from one while the object names and sprite names count from
		// zero: entry 0 shows "01" and sprite "chara00".
		Assert.Equal(new[] { "01", "02", "03" }, Enumerable.Range(0, 3).Select(n => Cell(n).numName.text));
		Assert.Equal(new[] { "chara00", "chara01", "chara02" }, Enumerable.Range(0, 3).Select(n => Cell(n).spriteObj.spriteName));
		Assert.Equal(new[] { notHave, Color.white, notHave }, Enumerable.Range(0, 3).Select(n => Cell(n).spriteObj.color));
		// 0, 200 and 400 follow from UIGrid's default cellWidth of 200, with the three cells
		// placed in name order.
		Assert.Equal(new[] { 0f, 200f, 400f }, Enumerable.Range(0, 3).Select(n => Cell(n).transform.localPosition.x));
		PlayerPrefs.SetInt("zukanOk02", 1);
		// Find skips inactive objects, so a null result shows the book was hidden; showing it
		// again must read zukanOk02 afresh and turn cell 2 white.
		manager.HideZukan();
		Assert.Null(GameObject.Find("SW_zukan"));
		manager.ShowZukan();
		Assert.Equal(Color.white, Cell(2).spriteObj.color);
	}

	[Fact]
	public void OwnedCellOpensItsDetailAndOthersDoNothing() {
		PlayerPrefs.SetInt("zukanOk01", 1);
		Book();
		// Cell 0 was never owned, so the tap leaves the popup closed and the list visible.
		Cell(0).gameObject.SendMessage("OnClick");
		Assert.False(popup.activeSelf);
		Assert.True(list.activeSelf);
		Cell(1).gameObject.SendMessage("OnClick");
		// The tapped entry's index is saved under popObj; the name label then reads "02.Bat", that
		// is, the one-based number, a dot and the name.
		Assert.Equal(1, PlayerPrefs.GetInt("popObj", 0));
		Assert.True(popup.activeSelf);
		Assert.False(list.activeSelf);
		Assert.True(shown.activeSelf);
		Assert.False(hidden.activeSelf);
		Assert.Equal("chara01", detail.charaSprite.spriteName);
		Assert.Equal("02.Bat", detail.nameLabel.text);
		Assert.Equal("Bat one", detail.text1Label.text);
		Assert.Equal("Bat two", detail.text2Label.text);
	}

	[Fact]
	public void PopupWithoutTextLabelsAndTheEvolutionClip() {
		// popObj is set before the book is built, so activating the popup shows entry 2, Golem,
		// even with both text labels null.
		PlayerPrefs.SetInt("popObj", 2);
		Book(textLabels: false);
		popup.SetActive(true);
		Assert.Equal("03.Golem", detail.nameLabel.text);
		GameObject evolution = Hidden("evolution");
		Animation anim = evolution.AddComponent<Animation>();
		EvolutionAnimControl control = evolution.AddComponent<EvolutionAnimControl>();
		control.normalAnimName = "normal";
		control.lastAnimName = "last";
		evolution.SetActive(true);
		Assert.Equal("normal", anim.playing);
		evolution.SetActive(false);
		// After popObj 2 played "normal", popObj 19 makes the next activation play "last".
		PlayerPrefs.SetInt("popObj", 19);
		evolution.SetActive(true);
		Assert.Equal("last", anim.playing);
	}

	[Fact]
	public void EveryThirdCloseShowsAnInterstitial() {
		new GameObject("admob").AddComponent<CalneniaAdmob>();
		GameObject book = Book().gameObject;
		book.SendMessage("ZukanClose");
		book.SendMessage("ZukanClose");
		Assert.Empty(Said("AdMob"));
		book.SendMessage("ZukanClose");
		Assert.Single(Said("AdMob ShowInterstitial"));
		// The counter is read with default 9, so reading 0 proves that the third close wrote it
		// back to zero.
		Assert.Equal(0, PlayerPrefs.GetInt("admobInters", 9));
	}

	[Fact]
	public void ClosingWithoutAnAdObjectShowsNothing() {
		GameObject book = Book().gameObject;
		for (int i = 0; i < 3; i++) book.SendMessage("ZukanClose");
		Assert.Empty(Said("AdMob"));
		// Even with no "admob" object present, three closes still reset the counter to 0, and
		// nothing is reported.
		Assert.Equal(0, PlayerPrefs.GetInt("admobInters", 9));
	}

	ShareManager Share(Sns sns, GameObject fever, GameObject feverButton) {
		return Add<ShareManager>("share", s => {
			s.status = status;
			s.shareTexture = new[] { new Texture2D { name = "tex0" }, new Texture2D { name = "tex1" } };
			s.feaverObj = fever;
			s.feaverButtonObj = feverButton;
			s.sns = sns;
		});
	}

	[Fact]
	public void ShareOnTwitterGrantsTheFeverOncePerDay() {
		PlayerPrefs.SetInt("popObj", 1);
		GameObject fever = Hidden("fever");
		ShareManager share = Share(Sns.Twitter, fever, new GameObject("feverButton"));
		share.gameObject.SendMessage("OnClick");
		// With popObj 1 the expected share names Bat, uses the "twi" package pattern and attaches
		// tex1, the texture at index 1.
		Assert.Equal("Share intent twi 勇者実は悪いやつ: 「Bat」が犯した罪とは？アプリ【勇者実は悪いやつ】 http://app-link.example/link_lastboss2.html [tex1]", Assert.Single(Said("Share intent")));
		Assert.True(fever.activeSelf);
		// Today's date is stored once the share grants the fever, so the second click leaves the
		// fever object inactive.
		Assert.Equal(Today, PlayerPrefs.GetString("shareToday", ""));
		fever.SetActive(false);
		share.gameObject.SendMessage("OnClick");
		Assert.False(fever.activeSelf);
	}

	[Fact]
	public void ShareOnFacebookOnADayAlreadySharedGrantsNothing() {
		PlayerPrefs.SetString("shareToday", Today);
		GameObject fever = Hidden("fever"), feverButton = new GameObject("feverButton");
		ShareManager share = Share(Sns.Facebook, fever, feverButton);
		// When shareToday already holds today, the fever button is expected to be inactive as soon
		// as the share script starts.
		Assert.False(feverButton.activeSelf);
		share.gameObject.SendMessage("OnClick");
		Assert.StartsWith("Share intent facebook.katana 勇者実は悪いやつ: 「Slime」", Assert.Single(Said("Share intent")));
		Assert.False(fever.activeSelf);
	}
}
