// Match play, each game mode from stage select to result: the test builds the objects the scenes
// and prefabs would hold (the catalogue, AppData, the play field, the HUD) and plays the match
// graph's part by calling SubGameControl's FSM-called methods in the graph's order.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
	GameObject prefabs;
	AppData app;
	SubGameControl sub;
	GunControl gun;
	Camera uiCam;
	GameObject target;

	GameData gd { get { return DataClass.Instance.gameData; } }
	UserData ud { get { return DataClass.Instance.userData; } }

	// ---- building scene objects ----

	// A new object under parent whose public fields left empty get objects of their types (arrays
	// of n), set while it is inactive, as a scene's serialized fields are before it wakes.
	internal static T Add<T>(GameObject parent, string name = null, int n = 6, bool wake = true) where T : Component
	{
		return (T)Add(typeof(T), parent == null ? null : parent.transform, name ?? typeof(T).Name, n, wake);
	}

	internal static Component Add(Type type, Transform parent, string name, int n, bool wake = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.SetParent(parent, false);
		Component c = type == typeof(Transform) ? go.transform : AddTo(go, type, n);
		go.SetActive(wake);
		return c;
	}

	internal static Component AddTo(GameObject go, Type type, int n = 6)
	{
		Component c = go.AddComponent(type);
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object v = f.GetValue(c);
			if (v == null || (v is Array a && a.Length == 0)) f.SetValue(c, Make(f.FieldType, go.transform, f.Name, n) ?? v);
		}
		if (c is Renderer r) r.sharedMaterial = new Material();
		return c;
	}

	static object Make(Type t, Transform parent, string name, int n)
	{
		if (t.IsArray)
		{
			Type e = t.GetElementType();
			Array arr = Array.CreateInstance(e, n);
			for (int i = 0; i < n; i++) arr.SetValue(e.IsValueType ? Activator.CreateInstance(e) : Make(e, parent, name + i, n), i);
			return arr;
		}
		if (t == typeof(GameObject)) return Add(typeof(Transform), parent, name, n).gameObject;
		if (t == typeof(DCTab)) t = typeof(DCTabSelect);
		if (t == typeof(Renderer)) t = typeof(MeshRenderer);
		if (t == typeof(CircleGauge)) t = typeof(ImageCircleGauge);
		if (typeof(Component).IsAssignableFrom(t)) return Add(t, parent, name, 2);
		if (t == typeof(AnimationCurve)) return new AnimationCurve();
		if (typeof(UnityEngine.Object).IsAssignableFrom(t) || t == typeof(string) || t.GetConstructor(Type.EmptyTypes) == null) return null;
		return Activator.CreateInstance(t);
	}

	static DCCost Coin(int amount) { return new DCCost(DCCostType.coin, amount); }

	// A prefab: a copy comes out active while the original waits under the inactive holder.
	T Prefab<T>(string name) where T : Component
	{
		return Add<T>(prefabs, name);
	}

	// Boots the game, builds the catalogue, AppData and the game scene, and selects stage stageNum of
	// season 0 (the earlier ones already played) as StageSlotUI does.
	internal void StartStage(DCGameMode mode, int stageNum, GameData.GameType type = GameData.GameType.singleGame, string dataPath = null)
	{
		World.Start(dataPath);
		prefabs = new GameObject("prefabs");
		prefabs.SetActive(false);

		foreach (DCItemType itemType in Enum.GetValues(typeof(DCItemType)))
		{
			string itemName = new[] { "aGun01", "sGun01", "aPistol01", "scope01", "bullet01", "goggle01", "glove01", "license01" }[(int)itemType];
			ItemStatic item = Add<ItemStatic>(null, itemName);
			item.itemType = itemType;
			item.playableMatPath = "mat/" + itemName;
		}
		ItemStatic.MakeList();
		foreach (DCGameMode m in Enum.GetValues(typeof(DCGameMode)))
		{
			SeasonStatic season = Add<SeasonStatic>(null, m.ToString().ToLower() + "Season01");
			season.gameMode = m;
			season.targetScoreCurve = new AnimationCurve(new Keyframe(0, 40), new Keyframe(99, 60));
			season.finalStarLimit = new int[10];
			season.clearReward = Coin(50);
			season.finalRankReward = new[] { Coin(100), Coin(200), Coin(300) };
			season.firstGoldReward = Coin(1000);
		}
		SeasonStatic.MakeList();
		foreach (string boost in new[] { "zoom", "slow" })
			Add<BoostStatic>(null, boost).boostValue = new[] { 20, 40 };

		app = Add<AppData>(null, "AppData", 3);
		app.matchRewardCost = new[] { Coin(100), Coin(200), Coin(300), Coin(400) };
		app.randomBattleCost = Coin(50);
		app.randomBattleMatchReward = Coin(150);
		app.medalScore = new[] { 10, 20, 30 };
		app.bonusStageReward = new[] { 5, 3, 1 };
		app.camControlPrefab = Prefab<Transform>("camControl").gameObject;
		Add<Camera>(app.camControlPrefab, "cam");
		for (int i = 0; i < 3; i++)
		{
			app.charObj[i] = Prefab<CharOutfit>("char").gameObject;
			app.charObj[i].GetComponent<CharOutfit>().fpsCamPoint = null;
			app.char1stObj[i] = Prefab<CharOutfit>("char1st").gameObject;
			// The gun's anchor holds the rifle scope's camera, tilted against TrackingAimPoint's 2 degrees.
			Add<Camera>(Add<Transform>(app.char1stObj[i], "anchor").gameObject, "scope").transform.localRotation = Quaternion.Euler(-2, 0, 0);
		}
		TargetAirControl targetAir = Prefab<TargetAirControl>("target");
		TargetScore score = (TargetScore)AddTo(targetAir.scaleAnchor.gameObject, typeof(TargetScore));
		score.scoreObjs[1].localPosition = new Vector3(1, 0, 0);
		score.gameObject.AddComponent<BoxCollider>().size = new Vector3(4, 4, 0.1f);
		score.gameObject.tag = "target";
		app.targetAirgun = targetAir.gameObject;

		GameObject hitMessage = Prefab<BonusHitMessageUI>("bonusHitMessage").gameObject;
		hitMessage.AddComponent<RectTransform>();
		PrefabProvider.Instance.prefabObject = new[] { Prefab<PointPopUI>("pointPop").gameObject, hitMessage };
		new GameObject("UIAnchor").tag = "UIAnchor";
		new GameObject("UIAnchorOver").tag = "UIAnchorOver";
		Add<RectTransform>(null, "UICanvas").gameObject.tag = "UICanvas";
		gd.playerData = new CharacterData(false, false);

		// The graph's values and the player's progress, then the stage slot (a versus picks none).
		gd.selectedGameMode = mode;
		gd.gameType = type;
		gd.selectedSeason = 0;
		for (int i = 1; i <= stageNum; i++)
			ud.GetSeasonData(mode)[0].stageList.Add(new StageData(mode, i, true));
		StageSlotUI slot = Add<StageSlotUI>(null);
		slot.Init(mode, stageNum);
		if (type == GameData.GameType.singleGame) slot.ButtonAct_Select();

		// The game scene.
		FieldSpec field = Add<FieldSpec>(null);
		field.chat1stPoint.position = new Vector3(0.31f, 0, 0);
		field.targetPoint.position = new Vector3(0, 0, 10);
		sub = Add<SubGameControl>(null);
		uiCam = Add<Camera>(null, "UICamera");
		uiCam.gameObject.tag = "UICamera";
		uiCam.orthographic = true;
		uiCam.transform.position = new Vector3(0, 0, -10);
		Add<TouchHandler>(null).camUI = uiCam;
		gun = Add<GunControl>(null);
		for (int id = 0; id < 2; id++)
		{
			LimitAllArea limit = Add<LimitAllArea>(null, wake: false);
			limit.id = id;
			limit.pointer.position = id == 0 ? new Vector3(-3, 3, 0) : new Vector3(3, -3, 0);
			limit.gameObject.SetActive(true);
		}
		World.Frames(1);
	}

	// TrackingAimPoint of the HUD (its second gauge the air pistol's ScopeAimTime); it wakes once
	// the first-person character exists.
	void AddTracking()
	{
		TrackingAimPoint tracking = Add<TrackingAimPoint>(null, wake: false);
		AddTo(tracking.gaugeObj[1], typeof(ScopeAimTime), 2);
		tracking.aimImg[0].AddComponent<RectTransform>();
		tracking.anchor = gun.aimPoint;
		tracking.cam = uiCam;
		tracking.depth = 10;
		tracking.gameObject.SetActive(true);
	}

	// A touch from the reticle to the screen point over world, then its release; the graph answers
	// AIMSTART with aim (and its zoom for the air rifle).
	void Shoot(Func<Vector3> world, Action onAimStart)
	{
		Vector2 from = uiCam.WorldToScreenPoint(gun.aimPoint.position);
		Touch(from, TouchPhase.Began);
		onAimStart();
		Vector2 to = uiCam.ViewportToScreenPoint(gd.mainCam.WorldToViewportPoint(world()));
		Touch(to, TouchPhase.Moved);
		Touch(to, TouchPhase.Ended);
		PlayerLoop.SetTouches();
		World.Frames(1);
	}

	static void Touch(Vector2 pos, TouchPhase phase)
	{
		PlayerLoop.SetTouches(new Touch { position = pos, phase = phase });
		World.Frames(1);
		PlayerLoop.SetTouches(new Touch { position = pos, phase = TouchPhase.Stationary });
	}

	// One air rifle or air pistol shot as the graph runs it, aimed at world.
	void AirShot(Vector3 world)
	{
		sub.GameShotInfo();
		sub.TargetAirSTART();
		Shoot(() => world, () => { sub.GameAim(); if (gd.selectedGameMode == DCGameMode.AirGun) { sub.CamZoomIn(); World.Seconds(0.3f); } });
		sub.TargetAirSHOT();
		if (gd.selectedGameMode == DCGameMode.AirGun) sub.CamZoomOut();
		sub.GameShotResult();
		sub.GameReload();
		sub.GameResetGun();
		sub.TargetAirNEXT();
	}

	void StartAirGame(bool pistol = false)
	{
		if (pistol) sub.GameInitAirpistol(); else sub.GameInitAirgun();
		target = gd.currentTargetObj[0];
		TargetAirControl control = target.GetComponent<TargetAirControl>();
		control.TargetInit();
		control.TargetSetMode();
		control.TargetMove();
		sub.GameStart();
		AddTracking();
	}

	// ---- jobs ----

	[Fact]
	public void AirRifleQualifyingStageIsClearedRewardedAndSaved()
	{
		StartStage(DCGameMode.AirGun, 0);
		StartAirGame();
		sub.QualifyStart();
		Assert.Equal(DCGameStyle.AirGun, gun.gameStyle);

		// The reticle follows the drag and the scope turns with it: 0.75 off the centre is 0.5 of the
		// ring distance (1.5) and scores 6, the shots at the centre 10 each (the camera 0.31 aside).
		Vector3 before = gun.aimPoint.position;
		sub.GameShotInfo();
		sub.TargetAirSTART();
		float fov = 0;
		Shoot(() => new Vector3(0.75f, 0, 10), () => { sub.GameAim(); sub.CamZoomIn(); World.Seconds(0.3f); fov = gd.mainCam.fieldOfView; });
		Assert.True(fov < 60f);
		Assert.NotEqual(before, gun.aimPoint.position);
		Assert.Equal(new[] { "AIMSTART", "FIRE" }, sub.fsm.EventHistory.Where(e => e == "AIMSTART" || e == "FIRE"));
		sub.TargetAirSHOT();
		sub.CamZoomOut();
		sub.GameShotResult();
		sub.GameReload();
		sub.GameResetGun();
		sub.TargetAirNEXT();
		for (int i = 1; i < 6; i++)
			AirShot(Vector3.forward * 10);
		sub.GameWin();
		sub.GameResult();

		Assert.Equal(56f, gd.GetTotalScore());
		StageData stage = ud.airgunSeason[0].stageList[0];
		Assert.Equal(new object[] { 1, 56f, true, 50, true }, new object[] { stage.tryNum, stage.maxScore, gd.lastGameBreakRecord, ud.Coin, ud.airgunSeason[0].stageList[1].isPlayable });
		Assert.Empty(PlayerLoop.Errors);

		// The next start reads the result back.
		string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		World.Start(path);
		Assert.Equal(50, ud.Coin);
		Assert.True(ud.airgunSeason[0].stageList[1].isPlayable);
		Assert.Equal(56f, ud.airgunSeason[0].stageList[0].maxScore);
	}

	[Fact]
	public void SkeetStageBreaksAClayInTheConeAndMissesBeside()
	{
		StartStage(DCGameMode.ShotGun, 0);
		TargetLauncherControl launcher = Add<TargetLauncherControl>(null);
		launcher.clayPref = Prefab<TargetClayMove>("clay").transform;
		Add<Transform>(launcher.clayPref.gameObject, "anchor");
		for (int i = 1; i <= 2; i++)
		{
			GameObject pad = new GameObject("pad");
			pad.tag = "pad_" + i;
			pad.transform.position = new Vector3(-10, 1, 40);
			pad.transform.rotation = Quaternion.Euler(0, 90, 0);
		}
		sub.GameInitShotgun();
		sub.GameStart();
		AddTracking();
		sub.QualifyStart();

		// The graph launches the pair on AIMSTART; the first clay is aimed at once it flies.
		sub.GameShotInfo();
		GameObject clay = null;
		Shoot(() => clay.transform.position, () => { sub.GameAim(); sub.GameClayFire(2); World.Seconds(0.6f); clay = gd.currentTargetObj[0]; });
		Assert.True(clay == null);
		sub.GameShotgunShotResult();
		sub.GameShotInfo();
		Shoot(() => new Vector3(10, 10, 40), () => sub.GameAim());
		sub.GameResult();

		Assert.Equal(new[] { 1f, 0f }, gd.scoreboardList[0].scoreList);
		Assert.Equal(new object[] { 1, 1, false, 0 }, new object[] { gd.noHitCount, ud.shotgunSeason[0].stageList[0].tryNum, ud.shotgunSeason[0].stageList.Count > 1, ud.Coin });
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void AirPistolStageScoresTheAimAndFiresOnTimeOut()
	{
		StartStage(DCGameMode.AirPistol, 0);
		StartAirGame(true);
		sub.QualifyStart();
		Assert.Null(gd.mainCam.GetComponent<CameraZoomAnim>());

		// Aimed at the centre (10.9, shown 10); the next shot is fired by the aim gauge after 5 s.
		sub.GameShotInfo();
		sub.TargetAirSTART();
		Shoot(() => target.GetComponentInChildren<TargetScore>().transform.position, () => sub.GameAim());
		sub.TargetAirSHOT();
		sub.GameShotResult();
		sub.GameReload();
		sub.GameResetGun();
		sub.GameShotInfo();
		sub.TargetAirSTART();
		World.Seconds(5.2f);
		sub.GameResult();

		Assert.Equal(new[] { 10.9f, 9f }, gd.scoreboardList[0].scoreList);
		Assert.Equal(19f, ud.airpistolSeason[0].stageList[0].maxScore);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void BonusStageShowsHitsAndMissesAndPaysTheTryMultiplier()
	{
		StartStage(DCGameMode.AirGun, 3);
		sub.GameInitBonus();
		sub.BonusStart();
		sub.GameStart();
		gd.BonusGameHeart = 3;
		AddTracking();
		Assert.Equal(DCGameStyle.Bonus, gun.gameStyle);
		TargetBonusControl bonusTarget = Add<TargetBonusControl>(null);
		GameObject board = new GameObject("board");
		board.tag = "target";
		board.transform.position = new Vector3(0, 0, 10);
		board.AddComponent<BoxCollider>();
		board.AddComponent<TriggerLink>().targetControl = bonusTarget.gameObject;

		ScoreboardBonus scoreboard = Add<ScoreboardBonus>(null);

		// Two hits from one InitAim (a bonus stage keeps shooting), then a miss with no heart left.
		sub.GameShotInfo();
		sub.GameBonusAim();
		Shoot(() => board.transform.position, () => { });
		Shoot(() => board.transform.position, () => { });
		gd.BonusGameHeart = 0;
		Shoot(() => new Vector3(3, 3, 10), () => { });
		BonusHitMessageUI[] messages = UnityEngine.Object.FindObjectsOfType<BonusHitMessageUI>();
		Assert.Equal(3, messages.Length);
		Assert.Equal(2, messages.Count(m => m.hitObj.activeSelf));
		Assert.Equal(new[] { "BREAK", "BREAK" }, bonusTarget.fsm.EventHistory);
		Assert.Contains("GAMEOVER", sub.fsm.EventHistory);
		Assert.Equal("2", scoreboard.totalScoreText.text);
		sub.GameResult();

		// Second multiplier (3) for the first try's result, and the next stage opens.
		Assert.Equal(new object[] { 6, true }, new object[] { ud.Coin, ud.airgunSeason[0].stageList[4].isPlayable });
		World.Seconds(1.1f);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<BonusHitMessageUI>());
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void FinalRoundRanksThePlayerAndPaysFirstGoldOnce()
	{
		StartStage(DCGameMode.AirGun, 9);
		StartAirGame();
		sub.FinalStart();
		AirShot(Vector3.forward * 10);
		AirShot(Vector3.forward * 10);
		for (int i = 1; i < 6; i++)
			gd.SetRivalScore(21.7f, i);
		sub.GameResult();

		StageData stage = ud.airgunSeason[0].stageList[9];
		Assert.Equal(new object[] { true, 3, 1000, 30, true }, new object[] { gd.newGoldAcquire, stage.finalRank, ud.Coin, ud.MedalScoreAirGun, ud.airgunSeason[0].stageList[10].isPlayable });

		// Played again and second: the silver reward and medal, the gold kept.
		sub.GameStart();
		gd.SetPlayerScore(9f);
		gd.SetRivalScore(10f, 3);
		sub.GameResult();
		Assert.Equal(new object[] { false, 3, 1200, 50 }, new object[] { gd.newGoldAcquire, stage.finalRank, ud.Coin, ud.MedalScoreAirGun });
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void RivalSimulationsWaitQuietlyInAGameSceneOpenedWithoutTheStartScene()
	{
		// The game scene played on its own: no start flag and no DataClass when its rival
		// simulations wake, so they have nothing to run.
		PlayerLoop.Reset();
		StartFlag.isStart = false;
		GameObject rivals = new GameObject("simulations");
		rivals.AddComponent<SimulationAirgunRival>();
		rivals.AddComponent<SimulationShotgunRival>();
		rivals.AddComponent<SimulationAirgunVS>();
		rivals.AddComponent<SimulationShotgunVS>();
		World.Frames(3);
		Assert.Empty(PlayerLoop.Errors);
	}

	// The versus HUD and the computer rival, registered with GameObjectProvider as the scene does.
	internal void AddVersusObjects()
	{
		GameObject rival = new GameObject("simulation-airgunRivalVS");
		rival.SetActive(false);
		rival.AddComponent<SimulationAirgunVS>();
		GameObjectProvider.Instance.InsertObjectList(new[] { rival, new GameObject("loading"),
			Add<AirgunVSPTopStateUI>(null, "airgunTopStateVS").gameObject, Add<AirgunVSOTopStateUI>(null, "airgunTopStateVS-rival").gameObject });
	}

	[Fact]
	public void VersusFallsBackToTheComputerRivalTakesTheFeeOnceAndKeepsTheWin()
	{
		// No stage picked in this run: the target is sized for the stage played last (25: 0.945).
		StartStage(DCGameMode.AirGun, 25, GameData.GameType.vsGame);
		ud.SetRecentStageNum(DCGameMode.AirGun, 25);
		AddVersusObjects();
		ud.Coin = 1000;
		gd.isRandomBattleMode = true; // left from an earlier random battle
		VsUI vs = Add<VsUI>(null);
		vs.ButtonAct_Start();
		World.Seconds(20);
		Assert.Equal(new object[] { 900, true, true }, new object[] { ud.Coin, gd.vsPlayerData.isBot, gd.isVSReady });

		// Dead centre each shot (10.9) beats the rival's six shots at most 10.9 under a tie.
		StartAirGame();
		Assert.Equal(1.5f * 0.945f, target.GetComponent<TargetAirControl>().scaleAnchor.localScale.x, 4);
		sub.VSStart();
		for (int i = 0; i < 6; i++)
			AirShot(Vector3.forward * 10);
		World.Seconds(50);
		Assert.Equal(6, gd.scoreboardList[1].shotCount);
		Assert.Equal("65.4", GameObjectProvider.Instance.GetObject("airgunTopStateVS").GetComponent<AirgunVSPTopStateUI>().totalScoreText.text);
		sub.GameResult();

		Assert.Equal(new object[] { 1100, 200 }, new object[] { ud.Coin, (int)ud.airgunVSTotalReward });
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void VersusWithARealRivalKeepsTheRivalWhilePingsAnswerAndTakesTheFeeOnce()
	{
		StartStage(DCGameMode.AirPistol, 0, GameData.GameType.vsGame);
		AddVersusObjects();
		ud.Coin = 1000;
		Add<VsUI>(null).ButtonAct_Start();
		// The pistol's room is kept under the air path, where CheckRoom looks for it.
		Assert.StartsWith("/room/air/", FirebaseDBManager.Instance.roomName);

		// A rival joins within the seven seconds: the database's part keeps the rival's id and
		// profile and raises the join event.
		World.Seconds(2);
		FirebaseDBManager.Instance.vsPlayerID = "rival";
		gd.vsPlayerData = new CharacterData("rival", "Rival", string.Empty, "KR", string.Empty);
		FirebaseDBManager.Instance.OnVSPlayerChange.doAction("rival");
		World.Seconds(8);
		Assert.Equal(new object[] { 900, false }, new object[] { ud.Coin, gd.vsPlayerData.isBot });

		// The pre-match screen readies the battle; answered pings keep the rival past five seconds.
		Add<StartVSInfoUI>(null);
		World.Seconds(16);
		Assert.Equal(new object[] { false, true }, new object[] { gd.vsPlayerData.isBot, gd.isVSReady });
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void LevelVersusGoesToItsShootOffWhichStillLevelIsALoss()
	{
		StartStage(DCGameMode.AirGun, 0, GameData.GameType.vsGame);
		AddVersusObjects();
		string save = System.IO.Path.Combine(Application.persistentDataPath, "userData.bytes");

		// 59.8 : 59.8 after the regular six shots, as GameFire and the rival post them.
		sub.GameStart();
		for (int i = 0; i < 6; i++)
		{
			gd.SetPlayerScore(i == 0 ? 9.8f : 10f);
			gd.SetRivalScore(i == 5 ? 9.8f : 10f, 1);
		}
		sub.GameResult();
		Assert.True(gd.IsShootOffMode);
		Assert.Equal(new object[] { 0, 0, 59.8f, false, false }, new object[] { gd.scoreboardList[0].shotCount, gd.scoreboardList[1].shotCount, gd.scoreboardList[1].GetTotalScore(), DataClass.Instance.isGameEnd, System.IO.File.Exists(save) });

		// The shoot-off's two shots each end level again: a loss, settled and saved, nothing paid.
		for (int i = 0; i < 2; i++)
		{
			gd.SetPlayerScore(10.5f);
			gd.SetRivalScore(10.5f, 1);
		}
		sub.GameResult();
		Assert.Equal(new object[] { true, 80.8f, true, true, 0 }, new object[] { gd.IsShootOffMode, gd.GetTotalScore(), DataClass.Instance.isGameEnd, System.IO.File.Exists(save), ud.Coin });

		// The graph's end of the game asks the ad network for an interstitial and shows it.
		System.IO.TextWriter console = Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter();
		Console.SetOut(log);
		GameControl.Instance.RequestEndGameAds();
		GameControl.Instance.EndGameShowAds();
		Console.SetOut(console);
		Assert.Equal(new[] { "AdmobHandler.RequestInterstitial", "AdmobHandler.ShowInterstitial" }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));

		// The next match starts without the shoot-off.
		sub.GameStart();
		Assert.False(gd.IsShootOffMode);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void RandomBattleTakesItsEntryOnceInTheCooldownAndPaysWithoutATotal()
	{
		StartStage(DCGameMode.AirGun, 0);
		AddVersusObjects();
		ud.Coin = 100;
		Add<RandomBattleTimerUI>(null);
		Add<RandomBattleInfoUI>(null).ButtonAct_CoinPlay();
		World.Frames(1);
		Add<RandomBattleInfoUI>(null).ButtonAct_CoinPlay();
		Assert.Equal(50, ud.Coin);
		Assert.Equal(new[] { "SELECT_STAGE", "RANDOM_BATTLE" }, GameControl.Instance.fsm.EventHistory);
		Assert.True(gd.isRandomBattleMode && gd.gameType == GameData.GameType.vsGame);

		// The battle's result, as GameFire and the rival post their scores.
		sub.GameStart();
		gd.SetPlayerScore(10f);
		gd.SetRivalScore(9f, 1);
		sub.GameResult();
		Assert.Equal(new object[] { 200, 0 }, new object[] { ud.Coin, (int)ud.airgunVSTotalReward });
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void LostConnectionInVersusExitsTheGameFromTheDialogButton()
	{
		StartStage(DCGameMode.AirGun, 0, GameData.GameType.vsGame);
		PrefabProvider.Instance.prefabObject = new[] { Add<Dialogue>(prefabs, "dlg", 2).gameObject };
		PlayerLoop.SetPaused(false);
		UnityEngine.Object.FindObjectOfType<Dialogue>().buttons[0].onClick.Invoke();
		Assert.Equal("EXIT_GAME", GameControl.Instance.fsm.LastEvent);
	}
}
