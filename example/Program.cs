// Plays the engine's part for the game's scripts: builds a scene as the inspector would set it up,
// runs frames, taps like NGUI (SendMessage("OnClick")), pauses the app, and prints what the scripts did.
using UnityEngine;

// The same ZukanStatus object is assigned to the notification, the cell prefab, the popup and the
// manager below, so they all read these three entries; the loop at the end looks for one cell per
// entry.
var status = new ZukanStatus {
	spriteName = "chara", isHaveFlagName = "zukanOk", gemSpeedFlagName = "gemSpeed", gemMaxFlagName = "gemMax",
	zukanStatus = new[] {
		new ZukanStatusData { name = "Slime", text1 = "Wobbles.", text2 = "Harmless." },
		new ZukanStatusData { name = "Bat", text1 = "Flies at night.", text2 = "Bites." },
		new ZukanStatusData { name = "Golem", text1 = "Made of stone.", text2 = "Slow." }
	}
};

// The persistent objects of the first scene.
new GameObject("volume").AddComponent<CalneniaVolumeManager>();
new GameObject("notification").AddComponent<CalneniaLocalNotification>().status = status;
// Engine.Prefab takes _BGM out of the scene, so it gets no Awake, Start or Update and
// GameObject.Find never returns it; only bgmSpawn reaches it through bgmObj.
GameObject bgm = Engine.Prefab("_BGM");
bgm.AddComponent<AudioSource>();
new GameObject("bgmSpawn").AddComponent<calneniaBGMSpawn>().bgmObj = bgm;

// The collection book: a cell prefab, the list root with its grid, and the detail popup.
GameObject cell = Engine.Prefab("cell");
// The cell is a prefab, so ZukanListSet gets no Awake or OnEnable here, since Refresh only wakes
// objects that are in the scene; its copies wake when they are instantiated into the scene.
ZukanListSet set = cell.AddComponent<ZukanListSet>();
set.status = status;
// The print loop calls a cell "owned" only when its sprite colour equals Color.white exactly, so
// this dark opaque grey is printed as "not owned".
set.notHaveColor = new Color(0.2f, 0.2f, 0.2f, 1f);
GameObject cellSprite = new GameObject("sprite"), cellLabel = new GameObject("label");
// Attaching to a transform outside the scene makes Attach call Leave, so sprite and label leave
// the scene with the cell, and Instantiate copies them as its children.
cellSprite.transform.parent = cellLabel.transform.parent = cell.transform;
set.spriteObj = cellSprite.AddComponent<UISprite>();
set.numName = cellLabel.AddComponent<UILabel>();

GameObject book = new GameObject("SW_zukan"), list = new GameObject("list"), popup = new GameObject("popup");
// The book is deactivated before any script is added, so ZukanManager and ZukanPopup get no Awake
// or OnEnable until their fields are wired; SetActive(true) further down sends those messages.
book.SetActive(false);
list.transform.parent = popup.transform.parent = book.transform;
// The grid is disabled now, so its OnEnable layout does not run on the still-empty list; enabling
// it later places the children by name at 200-unit steps.
list.AddComponent<UIGrid>().enabled = false;
popup.SetActive(false);
ZukanPopup detail = popup.AddComponent<ZukanPopup>();
detail.status = status;
detail.charaSprite = popup.AddComponent<UISprite>();
detail.nameLabel = popup.AddComponent<UILabel>();
detail.text1Label = popup.AddComponent<UILabel>();
// Both fields share one empty array, so the popup has no extra objects to hide or show.
detail.hideObj = detail.displayObj = new GameObject[0];
ZukanManager manager = book.AddComponent<ZukanManager>();
manager.rootObj = book;
manager.listObj = cell;
manager.listRootObj = list;
manager.popupObj = popup;
manager.status = status;

// The tests treat key zukanOk01 as entry 1 being owned, so only the middle cell should print as
// owned.
PlayerPrefs.SetInt("zukanOk01", 1);
book.SetActive(true);
// With targetFrameRate at -1 a frame lasts 1/60 s, so Run(1f) steps about 60 frames; the first one
// delivers Start.
Engine.Run(1f);

Console.WriteLine();
for (int n = 0; n < status.zukanStatus.Length; n++) {
	// n.ToString("00") gives ListObj00, ListObj01 and ListObj02, and Find only returns objects
	// that are active in the hierarchy.
	ZukanListSet c = GameObject.Find("ListObj" + n.ToString("00")).GetComponent<ZukanListSet>();
	Console.WriteLine($"{c.gameObject.name}: label {c.numName.text}, sprite {c.spriteObj.spriteName}, at {c.transform.localPosition}, " + (c.spriteObj.color.Equals(Color.white) ? "owned" : "not owned"));
}

Console.WriteLine("\nTap ListObj01 (owned):");
GameObject.Find("ListObj01").SendMessage("OnClick");
Console.WriteLine($"popup open: {popup.activeSelf}, list shown: {list.activeSelf}; {detail.nameLabel.text} ({detail.charaSprite.spriteName}): {detail.text1Label.text}");

// Popup and list are put back by hand so the next tap starts from the list view.
popup.SetActive(false);
list.SetActive(true);
Console.WriteLine("\nTap ListObj00 (never owned):");
GameObject.Find("ListObj00").SendMessage("OnClick");
Console.WriteLine($"popup open: {popup.activeSelf}, list shown: {list.activeSelf}");

Console.WriteLine("\nThe app is paused; notifications scheduled:");
// OnApplicationPause(true) goes to every live behaviour, and the list printed next holds whatever
// they scheduled in response.
Engine.Pause(true);
foreach (string note in AndroidNotificationManager.instance.scheduled) Console.WriteLine("  " + note);
