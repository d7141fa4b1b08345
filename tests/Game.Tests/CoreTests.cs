using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class CoreTests
{
	[Fact]
	public void StartPressesThroughTheLoadingScreenToTheTitleScene()
	{
		World.Start();
		Assert.Equal("start", SceneManager.GetActiveScene().name);
		// BootScene builds the start button, yet Find does not return it until later frames.
		Assert.Null(GameObject.Find(BootScene.StartButtonName));

		Assert.True(PlayerLoop.RunUntil(() => GameObject.Find(BootScene.StartButtonName) != null, 3f));
		GameObject startButton = GameObject.Find(BootScene.StartButtonName);
		// Label set the text to the key "start"; the English phrase shows UILocalize replaced it.
		Assert.Equal("TOUCH TO START", startButton.GetComponent<Text>().text);
		startButton.GetComponent<Button>().onClick.Invoke();

		Assert.True(PlayerLoop.RunUntil(() => SceneManager.GetActiveScene().name == "title", 5f));
		// The managers came along; the player profile was made on the way.
		Assert.NotNull(DataClass.Instance);
		Assert.NotNull(SettingData.Instance);
		Assert.NotNull(DataClass.Instance.gameData.playerData);
		// These scenes hold no season catalogue: its lists are made from none without an error.
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void SavedProgressIsReadBackOnTheNextStart()
	{
		string path = World.Start();
		UserData fresh = DataClass.Instance.userData;
		Assert.Equal(0, fresh.Bucks);
		Assert.Contains("aGun01", fresh.purchasedItemList);

		fresh.Bucks = 120;
		fresh.AddCost(DCCostType.coin, 7);
		DataClass.Instance.SaveUserData();
		Assert.True(File.Exists(Path.Combine(path, "userData.bytes")));

		// The restart makes a new UserData (NotSame), so 120 and 7 must come from the saved file.
		World.Start(path);
		Assert.NotSame(fresh, DataClass.Instance.userData);
		Assert.Equal(120, DataClass.Instance.userData.Bucks);
		Assert.Equal(7, DataClass.Instance.userData.Coin);
	}

	[Fact]
	public void DamagedSaveFallsBackToTheBackup()
	{
		string path = World.Start();
		DataClass.Instance.userData.Bucks = 50;
		DataClass.Instance.SaveUserData();
		DataClass.Instance.userData.Bucks = 80;
		DataClass.Instance.SaveUserData();
		// The second save leaves 50 in the backup: with the main file cut to three junk bytes, the
		// next start reads 50, not 80.
		File.WriteAllBytes(Path.Combine(path, "userData.bytes"), new byte[] { 1, 2, 3 });

		World.Start(path);
		Assert.Equal(50, DataClass.Instance.userData.Bucks);

		// With neither file readable the player starts over.
		File.WriteAllBytes(Path.Combine(path, "userData_backup.bytes"), new byte[] { 1, 2, 3 });
		World.Start(path);
		Assert.Equal(0, DataClass.Instance.userData.Bucks);
	}

	[Fact]
	public void FileWrittenForAUserIsReadBackForThatUser()
	{
		string path = World.Start();
		DCFileManager.userID = "player1";
		try
		{
			UserData saved = new UserData();
			saved.Bucks = 30;
			DCFileManager.writeFileData(DataClass.userDataFile, new DCFileData(DataClass.userDataFile, saved));
			// Same, not Equal: the read returns the very object written, not a fresh load from
			// disk; the restart below checks the file.
			Assert.Same(saved, DCFileManager.readFileBodyT<UserData>(DataClass.userDataFile));

			World.Start(path);
			Assert.Equal(30, DataClass.Instance.userData.Bucks);
		}
		finally
		{
			// userID is static, so it is reset even when an assertion fails.
			DCFileManager.userID = string.Empty;
		}
	}

	[Fact]
	public void SettingsAreKeptAcrossStarts()
	{
		string path = World.Start();
		SettingData.Instance.language = "korean";
		SettingData.Instance.musicVolume = 0f;
		SettingData.Instance.SaveSetting();

		World.Start(path);
		Assert.Equal("korean", SettingData.Instance.language);
		// Loading the settings also passes the saved language to Localization.
		Assert.Equal("korean", Localization.language);
		Assert.Equal(0f, SettingData.Instance.musicVolume);
	}

	[Fact]
	public void LanguageChangeRelabelsLiveLabels()
	{
		World.Start();
		new GameObject("AppData").AddComponent<AppData>();
		GameObject go = new GameObject("label");
		Text text = go.AddComponent<Text>();
		go.AddComponent<UILocalize>().key = "youWin";
		// The label's own entry scales its Korean text; the app-wide data has no Korean entry.
		go.AddComponent<DCFontReplace>().opt = new[] { new LocalData { localCode = "korean", defaultFontScale = 1.5f } };
		// One frame lets the new components start, and UILocalize fills the label in English.
		World.Frames(1);
		Assert.Equal("You win!", text.text);

		// No frame runs before the checks, so a language change rewrites live labels at once.
		text.text = "stale";
		Localization.language = "korean";
		Assert.Equal("승리!", text.text);
		// fontSize starts at 14, and the Korean defaultFontScale of 1.5 gives 14 × 1.5 = 21.
		Assert.Equal(21, text.fontSize);
		Assert.Empty(PlayerLoop.Errors);
		Assert.Equal("noSuchKey", Localization.Get("noSuchKey"));
	}

	[Fact]
	public void RecentAirPistolSeasonLoadsItsOwnBackground()
	{
		World.Start();
		// The season catalogue the scene holds: one air rifle season, two air pistol seasons.
		foreach (string name in new[] { "airgunSeason01", "airpistolSeason01", "airpistolSeason02" })
		{
			SeasonStatic season = MatchTests.Add<SeasonStatic>(null, name);
			season.gameMode = name.StartsWith("airgun") ? DCGameMode.AirGun : DCGameMode.AirPistol;
			season.backgroundSceneName = "bg-" + name;
		}
		SeasonStatic.MakeList();
		FieldSpec field = null;
		PlayerLoop.RegisterScene("bg-airpistolSeason02", 20, () => field = MatchTests.Add<FieldSpec>(null, "field", 2));
		UserData user = DataClass.Instance.userData;
		user.recentGameMode = DCGameMode.AirPistol;
		// Only bg-airpistolSeason02 is registered, so field stays null unless season 1 for
		// AirPistol leads to airpistolSeason02.
		user.SetRecentSeasonNum(DCGameMode.AirPistol, 1);

		new GameObject("lobby").AddComponent<LoadRecentBGSceneAdd>();
		World.Frames(1);
		Assert.NotNull(field);
		Assert.False(field.fieldCam[0].gameObject.activeSelf);
		Assert.True(field.fieldCam[1].gameObject.activeSelf);
	}

	[Fact]
	public void StageTypeFollowsTheStepOfTheMatch()
	{
		World.Start();
		UserData userData = DataClass.Instance.userData;
		// Stages 10 to 19 hit each last digit once: endings 3 and 8 give type 1, ending 9 gives 2,
		// others 0; stage 18 checks expected[8] = 1.
		int[] expected = { 0, 0, 0, 1, 0, 0, 0, 0, 1, 2 };
		for (int stage = 10; stage < 20; stage++)
		{
			userData.recentGameMode = DCGameMode.ShotGun;
			userData.SetRecentStageNum(DCGameMode.ShotGun, stage);
			Assert.Equal(expected[stage % 10], DataClass.Instance.GetStageType());
		}
	}

	[Fact]
	public void DayPassCountsOncePerDay()
	{
		World.Start();
		Assert.True(DataClass.Instance.CheckDayPass());
		Assert.False(DataClass.Instance.CheckDayPass());

		// A true answer counts today, so the same day's next call is false; setting the last
		// attendance one day back makes it true again.
		DataClass.Instance.userData.lastAttendanceDate = DateTime.Today.AddDays(-1).ToOADate();
		Assert.True(DataClass.Instance.CheckDayPass());
		Assert.False(DataClass.Instance.CheckDayPass());
	}
}
