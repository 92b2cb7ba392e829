// BGM, pitch, sound switch, language, local notifications.
public class SoundTests : EngineTest {
	[Fact]
	public void BgmSpawnsOnceAndOutlivesLevelLoads() {
		// This pitch setter runs before any BGM exists. The clone later carries only the 1.5 set
		// after it.
		Add<calneniaBGMPitchSet>("pitchWithoutBgm", p => p.newPitch = 2f);
		// The prefab keeps pitch 1 throughout, so pitch setters change only the spawned clone.
		GameObject bgm = Engine.Prefab("_BGM");
		bgm.AddComponent<AudioSource>();
		Add<calneniaBGMSpawn>("spawn", s => s.bgmObj = bgm);
		Engine.Frame();
		// After the level load, a second spawner leaves the existing clone alone, and exactly one
		// clone remains.
		Application.LoadLevel("Next");
		Add<calneniaBGMSpawn>("spawn", s => s.bgmObj = bgm);
		Add<calneniaBGMPitchSet>("pitch", p => p.newPitch = 1.5f);
		Engine.Frame();
		GameObject clone = Assert.Single(Engine.scene, g => g.name == "_BGM(Clone)");
		Assert.Equal(1.5f, clone.GetComponent<AudioSource>().pitch);
		Assert.Equal(1f, bgm.GetComponent<AudioSource>().pitch);
	}

	[Fact]
	public void PressedPitchChangeStepsUpToNewPitchAfterDelay() {
		AudioSource bgm = Add<AudioSource>("bgm");
		// The click starts the change. After delayTime 0.5 s the pitch steps by 0.1 toward 1.25:
		// 1.0 at 0.5 s, 1.1 by 0.65 s, and capped at 1.25 rather than 1.3 by 1.65 s.
		BGMPitchChange change = Add<BGMPitchChange>("change", c => { c.bgm = bgm; c.flag = plusFlag.plus; c.newPitch = 1.25f; c.plusPitch = 0.1f; c.delayTime = 0.5f; c.isPress = true; });
		change.gameObject.SendMessage("OnClick");
		Engine.Run(0.5f);
		Assert.Equal(1f, bgm.pitch);
		Engine.Run(0.15f);
		// Compared to 3 decimal places because repeated float addition is inexact.
		Assert.Equal(1.1f, bgm.pitch, 3);
		Engine.Run(1f);
		Assert.Equal(1.25f, bgm.pitch);
	}

	[Fact]
	public void FallingPitchStopsAtNewPitchAndUnpressedClickDoesNothing() {
		AudioSource bgm = Add<AudioSource>("bgm");
		// ChangePitch called directly with minus steps down from 1.0 by 0.1 and stops at exactly
		// 0.75, not 0.7.
		Add<BGMPitchChange>("down", c => { c.bgm = bgm; c.flag = plusFlag.minus; c.newPitch = 0.75f; c.plusPitch = 0.1f; }).ChangePitch();
		AudioSource other = Add<AudioSource>("other");
		// isPress is left false, so this click changes nothing.
		Add<BGMPitchChange>("click", c => { c.bgm = other; c.newPitch = 2f; c.plusPitch = 0.1f; }).gameObject.SendMessage("OnClick");
		Engine.Run(1f);
		Assert.Equal(0.75f, bgm.pitch);
		Assert.Equal(1f, other.pitch);
	}

	[Fact]
	public void SoundButtonFlipsVolumeSavesFlagAndSwapsIcon() {
		Add<CalneniaVolumeManager>("volume");
		Engine.Frame();
		// With no saved flag, sound counts as on and the listener volume is 0.5.
		Assert.Equal(0.5f, AudioListener.volume);
		UISprite icon = Add<UISprite>("icon");
		UIButtonAudioSet button = Add<UIButtonAudioSet>("button", b => { b.okSpriteName = "on"; b.ngSpriteName = "off"; b.buttonSprite = icon; });
		Engine.Frame();
		Assert.Equal("on", icon.spriteName);
		// One click turns sound off: volume 0, the flag saved as the string "False", and the icon
		// swapped to the off sprite.
		button.gameObject.SendMessage("OnClick");
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("False", PlayerPrefs.GetString("UIButtonAudioSet_isSoundOk", ""));
		Assert.Equal("off", icon.spriteName);
	}

	[Fact]
	public void SavedSoundFlagSurvivesLevelLoadsAndTheIconFollows() {
		PlayerPrefs.SetString("UIButtonAudioSet_isSoundOk", "False");
		Add<CalneniaVolumeManager>("volume");
		Engine.Frame();
		// Volume stays 0 across the load, and a new button reads the saved flag for its icon.
		Application.LoadLevel("Next");
		Assert.Equal(0f, AudioListener.volume);
		UISprite icon = Add<UISprite>("icon");
		Add<UIButtonAudioSet>("button", b => { b.okSpriteName = "on"; b.ngSpriteName = "off"; b.buttonSprite = icon; });
		Engine.Frame();
		Assert.Equal("off", icon.spriteName);
	}

	[Fact]
	public void JapaneseSystemGetsJapaneseVoicesAndTheNewRecordVoice() {
		Language("ja-JP");
		// GetLocalize is false under ja-JP and true under fr-FR or when isEnglishMode is set.
		Assert.False(Add<CalneniaLocalizeRoot>("root").GetLocalize());
		GameObject jpn = Hidden("jpn"), eng = Hidden("eng"), kekka = Hidden("kekka"), newJp = Hidden("newJp"), newEn = Hidden("newEn"), effect = Hidden("effect");
		Add<calneniaAudioLocalize>("audio", a => { a.audioJPN = jpn; a.audioENG = eng; });
		// The new-record flag is read and reset to 0 during start.
		PlayerPrefs.SetInt("calneniaNewRecord", 1);
		Add<calneniaResultVoice>("result", r => { r.kekkaVoice = kekka; r.newRecordJp = newJp; r.newRecordEn = newEn; r.effect = effect; });
		Engine.Frame();
		Assert.True(jpn.activeSelf);
		Assert.False(eng.activeSelf);
		Assert.True(kekka.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("calneniaNewRecord", 1));
		// The effect and the Japanese new-record voice appear between 1.1 and 1.3 s.
		Engine.Run(1.1f);
		Assert.False(effect.activeSelf);
		Engine.Run(0.2f);
		Assert.True(effect.activeSelf);
		Assert.True(newJp.activeSelf);
		Assert.False(newEn.activeSelf);
	}

	[Fact]
	public void OtherLanguagesAndForcedEnglish() {
		Language("ja-JP");
		Assert.True(Add<CalneniaLocalizeRoot>("forced", r => r.isEnglishMode = true).GetLocalize());
		Language("fr-FR");
		Assert.True(Add<CalneniaLocalizeRoot>("root").GetLocalize());
		GameObject jpn = Hidden("jpn"), eng = Hidden("eng"), kekka = Hidden("kekka"), newEn = Hidden("newEn"), effect = Hidden("effect");
		Add<calneniaAudioLocalize>("audio", a => { a.audioJPN = jpn; a.audioENG = eng; });
		// Under a non-Japanese culture with no new record, the result voice, effect and English
		// new-record voice all stay hidden after 2 s.
		Add<calneniaResultVoice>("result", r => { r.kekkaVoice = kekka; r.newRecordEn = newEn; r.effect = effect; });
		Engine.Run(2f);
		Assert.True(eng.activeSelf);
		Assert.False(jpn.activeSelf);
		Assert.False(kekka.activeSelf);
		Assert.False(effect.activeSelf);
		Assert.False(newEn.activeSelf);
	}

	[Fact]
	public void NotificationsScheduledOnPauseAndCancelledOnStartAndResume() {
		List<string> scheduled = AndroidNotificationManager.instance.scheduled;
		// An earlier notification is scheduled so that the empty list after start shows start
		// cancels pending ones.
		AndroidNotificationManager.instance.ScheduleLocalNotification("old", "old", 5);
		var status = new ZukanStatus { gemSpeedFlagName = "gemSpeed", gemMaxFlagName = "gemMax" };
		Add<CalneniaLocalNotification>("notification", n => n.status = status);
		Engine.Frame();
		Assert.Empty(scheduled);
		Engine.Pause(true);
		// The pause schedules two notifications whose first space-separated fields are 110 and
		// 86400.
		Assert.Equal(new[] { "110", "86400" }, scheduled.Select(s => s.Split(' ')[0]));
		Engine.Pause(false);
		// Resuming cancels all scheduled notifications.
		Assert.Empty(scheduled);
	}

	[Fact]
	public void NotificationsSwitchedOffScheduleNothing() {
		var status = new ZukanStatus { gemSpeedFlagName = "gemSpeed", gemMaxFlagName = "gemMax" };
		CalneniaLocalNotification notification = Add<CalneniaLocalNotification>("notification", n => n.status = status);
		Engine.Frame();
		Engine.Pause(true);
		// Turning notifications off while paused clears the scheduled ones and saves "False".
		// Later pauses then schedule nothing.
		notification.SetNotificationFlag(false);
		Assert.Empty(AndroidNotificationManager.instance.scheduled);
		Assert.Equal("False", PlayerPrefs.GetString("notificationOk", ""));
		Engine.Pause(false);
		Engine.Pause(true);
		Assert.Empty(AndroidNotificationManager.instance.scheduled);
	}
}
