// The title's jobs and the match's pause (issue 11): flag, options, pause, licence and game type,
// through the game's classes with the scene's objects built here and the graph's part played by the test.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class TitleTests
{
	GameData gd { get { return DataClass.Instance.gameData; } }

	// A new run pressed through the loading screen into the title, as a player starts.
	static string Title(string path = null)
	{
		path = World.Start(path);
		PlayerLoop.RunUntil(() => GameObject.Find(BootScene.StartButtonName) != null, 3f);
		GameObject.Find(BootScene.StartButtonName).GetComponent<Button>().onClick.Invoke();
		Assert.True(PlayerLoop.RunUntil(() => SceneManager.GetActiveScene().name == "title", 5f));
		return path;
	}

	// The versus screen with one match fee, as the title scene holds it.
	static VsUI Versus()
	{
		MatchTests.Add<AppData>(null, "AppData", 1).matchRewardCost = new[] { new DCCost(DCCostType.coin, 100) };
		return MatchTests.Add<VsUI>(null);
	}

	[Fact]
	public void ChosenFlagShowsOnTheVersusScreenAndIsKept()
	{
		string path = Title();
		VsUI vs = Versus();
		Assert.Equal("tex-flag-undefined", vs.playerFlagImage.sprite.name);
		int kor = (int)FlagCodeEnum.kor;
		FlagSelectUI flags = MatchTests.Add<FlagSelectUI>(null, "flagSelect", Enum.GetValues(typeof(FlagCodeEnum)).Length);
		Assert.True(flags.flagSelect[0].selectBg.activeSelf);
		Assert.Equal("KOR", flags.flagSelect[kor].flagText.text);

		flags.flagSelect[kor].ButtonAct_select();
		Assert.Equal(new[] { false, true }, new[] { flags.flagSelect[0].selectBg.activeSelf, flags.flagSelect[kor].selectBg.activeSelf });
		Assert.Equal("tex-flag-kor", vs.playerFlagImage.sprite.name);
		flags.gameObject.SetActive(false);

		Title(path);
		Assert.Equal("kor", SettingData.Instance.nationFlagCode);
		Assert.Equal("tex-flag-kor", Versus().playerFlagImage.sprite.name);
		// Reopened, the list scrolls to the chosen flag's row (three a row, 104 apart).
		flags = MatchTests.Add<FlagSelectUI>(null, "flagSelect", Enum.GetValues(typeof(FlagCodeEnum)).Length);
		Assert.True(flags.flagSelect[kor].selectBg.activeSelf);
		Assert.Equal(kor / 3 * 104f, flags.scrollAnchor.localPosition.y);
		Assert.Empty(PlayerLoop.Errors);
	}

	static OptionUI Options()
	{
		OptionUI option = MatchTests.Add<OptionUI>(null, "option", wake: false);
		option.sensitiveSlider.minValue = 0.5f;
		option.sensitiveSlider.maxValue = 2f;
		option.gameObject.SetActive(true);
		return option;
	}

	[Fact]
	public void OptionsSilenceEffectsAndMusicSetSensitivityAndAreKept()
	{
		string path = World.Start();
		OptionUI option = Options();
		Button click = MatchTests.Add<Button>(null, "click");
		click.gameObject.AddComponent<DCButtonToSoundPop>().soundName = "click";
		Assert.True(option.soundStateMark.activeSelf && option.musicStateMark.activeSelf);

		option.ButtonAct_Effect();
		option.ButtonAct_Music();
		option.sensitiveSlider.value = 1.5f;
		// The slider's change event (wired in the scene) calls OnSensitiveChange.
		option.OnSensitiveChange();
		Assert.False(option.soundStateMark.activeSelf || option.musicStateMark.activeSelf);
		Assert.Equal(Localization.Get("sensitive") + " <color=yellow>(1.5)</color>", option.sensitiveText.text);
		click.onClick.Invoke();
		Assert.Equal(0f, GameObject.Find("sound-click").GetComponent<AudioSource>().volume);
		// A new track fading in stays silent.
		AudioClip track = Resources.Load<AudioClip>("sound/title");
		MusicManager.play(track, 0.5f, 0f);
		World.Seconds(1);
		AudioSource music = GameObject.Find("MusicManager").GetComponent<AudioSource>();
		Assert.Equal(new object[] { track, true, 0f }, new object[] { music.clip, music.isPlaying, music.volume });
		option.gameObject.SetActive(false);

		World.Start(path);
		option = Options();
		Assert.Equal(new object[] { 1.5f, false, false }, new object[] { option.sensitiveSlider.value, option.soundStateMark.activeSelf, option.musicStateMark.activeSelf });
		MusicManager.play(track, 0f, 0f);
		Assert.Equal(0f, GameObject.Find("MusicManager").GetComponent<AudioSource>().volume);
		option.ButtonAct_Music();
		Assert.Equal(1f, GameObject.Find("MusicManager").GetComponent<AudioSource>().volume);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void NestedPausesResumeTheTimeScaleAndTheBackgroundOpensThePauseMenu()
	{
		World.Start();
		// A slowed game (the graph may scale time) keeps its scale through nested pauses.
		Time.timeScale = 0.5f;
		GameControl.PauseGame();
		GameControl.PauseGame();
		GameControl.ResumeGame();
		Assert.Equal(0f, Time.timeScale);
		GameControl.ResumeGame();
		Assert.Equal(0.5f, Time.timeScale);
		GameControl.ResumeGame();
		Assert.Equal(0, GameControl.pauseDepth);
		GameControl.PauseGame();
		Assert.Equal(0f, Time.timeScale);
		GameControl.ResumeGame();
		Assert.Equal(0.5f, Time.timeScale);

		// A match: its control and the pause menu the scene registers with GameObjectProvider.
		SubGameControl sub = MatchTests.Add<SubGameControl>(null);
		GameObject menu = DialogTests.Inactive("gamePause");
		menu.AddComponent<PauseUI>();
		MatchTests.AddTo(menu, typeof(GamePauseUI));
		GameObjectProvider.Instance.InsertObject(menu);
		World.Frames(1);
		// The host tells the app it went to the background and came back.
		PlayerLoop.SetPaused(true);
		Assert.False(menu.activeSelf);
		PlayerLoop.SetPaused(false);
		Assert.True(menu.activeSelf && GameControl.Instance.exitMenuIsPop);
		Assert.Equal(0f, Time.timeScale);

		GameObjectProvider.Instance.QuitObject("gamePause");
		Assert.Equal(0.5f, Time.timeScale);
		// Over a result the menu stays shut.
		sub.fsm.ActiveStateName = "win";
		PlayerLoop.SetPaused(false);
		Assert.False(menu.activeSelf);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void LicencesAreBoughtInOrderAndRaiseTheBadge()
	{
		string path = World.Start();
		DialogTests.ItemCatalogue();
		// Licences 2 and 3 of the scene's catalogue, each needing the one before.
		GameObject licences = new GameObject("licences");
		foreach (int n in new[] { 2, 3 })
		{
			ItemStatic licence = DialogTests.Add<ItemStatic>(licences, "license0" + n);
			licence.itemType = DCItemType.License;
			licence.itemName = licence.name;
			licence.cost = new DCCost(DCCostType.bucks, 100 * n);
			licence.limitLicense = n - 2;
			licence.showcasePrefabPath = "showcase/license01";
		}
		ItemStatic.MakeList();
		UserData user = DataClass.Instance.userData;
		user.Bucks = 500;
		ShopUI shop = DialogTests.Shop();
		shop.gameObject.SetActive(false);
		GameObjectProvider.Instance.InsertObject(shop.gameObject);
		LicenseUI badge = MatchTests.Add<LicenseUI>(null);
		Assert.Equal("1", badge.licenseText.text);

		// The badge's button asks for the shop; the graph's "shop" state opens it.
		badge.ButtonAct_GetLicense();
		Assert.Equal("SHOP", GameControl.Instance.fsm.LastEvent);
		GameControl.Instance.fsm.ActiveStateName = "shop";
		GameObjectProvider.Instance.StartupObject("shop");
		shop.ButtonAct_Next();
		shop.ButtonAct_Next();
		string needsTwo = string.Format(Localization.Get("licenseRequire"), 2);
		Assert.Equal(needsTwo, shop.licenseLockNumStringText.text);
		shop.ButtonAct_BuyItem();
		Assert.Equal(needsTwo, Object.FindObjectOfType<MsgSimpleText>().msgText.text);
		Assert.Equal(new object[] { 500, 0, "1" }, new object[] { user.Bucks, user.License, badge.licenseText.text });

		shop.ButtonAct_Prev();
		shop.ButtonAct_BuyItem();
		Assert.Equal(new object[] { 300, 1, "2" }, new object[] { user.Bucks, user.License, badge.licenseText.text });
		shop.ButtonAct_Next();
		Assert.False(shop.licenseLockObj.activeSelf);
		shop.ButtonAct_BuyItem();
		Assert.Equal(new object[] { 0, 2, "3" }, new object[] { user.Bucks, user.License, badge.licenseText.text });

		World.Start(path);
		Assert.Equal(2, DataClass.Instance.userData.License);
	}

	[Fact]
	public void GameTypeSwitchesToVersusAndBackUnlessAVersusRoundIsOn()
	{
		World.Start();
		GameTypeSelectUI select = MatchTests.Add<GameTypeSelectUI>(null);
		PlayMakerFSM fsm = GameControl.Instance.fsm;
		// The graph sets the mode on the shotgun menu.
		gd.selectedGameMode = DCGameMode.ShotGun;
		Assert.Equal(0, select.typeTab.GetCurrentTab());

		// Entering versus clears a round left from an earlier visit.
		gd.isVSPlay = true;
		select.ButtonAct_Select();
		Assert.Equal(new object[] { GameData.GameType.vsGame, 1, "VS", false }, new object[] { gd.gameType, select.typeTab.GetCurrentTab(), fsm.LastEvent, gd.isVSPlay });

		// VsUI marks a round under way once a rival is found.
		gd.isVSPlay = true;
		int events = fsm.EventHistory.Count;
		select.ButtonAct_Select();
		Assert.Equal(new object[] { GameData.GameType.vsGame, 1, events }, new object[] { gd.gameType, select.typeTab.GetCurrentTab(), fsm.EventHistory.Count });

		gd.isVSPlay = false;
		select.ButtonAct_Select();
		Assert.Equal(new object[] { GameData.GameType.singleGame, 0, "SHOTGUN" }, new object[] { gd.gameType, select.typeTab.GetCurrentTab(), fsm.LastEvent });
	}
}
