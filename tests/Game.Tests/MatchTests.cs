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
	static T Add<T>(GameObject parent, string name = null, int n = 6) where T : Component
	{
		return (T)Add(typeof(T), parent == null ? null : parent.transform, name ?? typeof(T).Name, n);
	}

	static Component Add(Type type, Transform parent, string name, int n)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.SetParent(parent, false);
		Component c = type == typeof(Transform) ? go.transform : AddTo(go, type, n);
		go.SetActive(true);
		return c;
	}

	static Component AddTo(GameObject go, Type type, int n = 6)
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
	void StartStage(DCGameMode mode, int stageNum, GameData.GameType type = GameData.GameType.singleGame, string dataPath = null)
	{
		World.Start(dataPath);
		BoostStatic.dict = null;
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
			Add<Transform>(app.char1stObj[i], "anchor");
		}
		TargetAirControl targetAir = Prefab<TargetAirControl>("target");
		TargetScore score = (TargetScore)AddTo(targetAir.scaleAnchor.gameObject, typeof(TargetScore));
		score.scoreObjs[1].localPosition = new Vector3(1, 0, 0);
		score.gameObject.AddComponent<BoxCollider>().size = new Vector3(4, 4, 0.1f);
		score.gameObject.tag = "target";
		app.targetAirgun = targetAir.gameObject;

		PrefabProvider.Instance.prefabObject = new[] { Prefab<PointPopUI>("pointPop").gameObject, Prefab<BonusHitMessageUI>("bonusHitMessage").gameObject };
		new GameObject("UIAnchor").tag = "UIAnchor";
		new GameObject("UIAnchorOver").tag = "UIAnchorOver";
		Add<RectTransform>(null, "UICanvas").gameObject.tag = "UICanvas";
		gd.playerData = new CharacterData(false, false);

		// The graph's values and the player's progress, then the stage slot.
		gd.selectedGameMode = mode;
		gd.gameType = type;
		gd.selectedSeason = 0;
		for (int i = 1; i <= stageNum; i++)
			ud.GetSeasonData(mode)[0].stageList.Add(new StageData(mode, i, true));
		StageSlotUI slot = Add<StageSlotUI>(null);
		slot.Init(mode, stageNum);
		slot.ButtonAct_Select();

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
			LimitAllArea limit = Add<LimitAllArea>(null);
			limit.gameObject.SetActive(false);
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
		TrackingAimPoint tracking = Add<TrackingAimPoint>(null);
		tracking.gameObject.SetActive(false);
		AddTo(tracking.gaugeObj[1], typeof(ScopeAimTime), 2);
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
		Shoot(() => world, () => { sub.GameAim(); if (gd.selectedGameMode == DCGameMode.AirGun) sub.CamZoomIn(); });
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
	}

	// ---- jobs ----

	[Fact]
	public void AirRifleQualifyingStageIsClearedRewardedAndSaved()
	{
		StartStage(DCGameMode.AirGun, 0);
		StartAirGame();
		sub.QualifyStart();
		Assert.Equal(DCGameStyle.AirGun, gun.gameStyle);

		// The reticle follows the drag; the shot goes where the scope looks (0.31 off centre: 9).
		Vector3 before = gun.aimPoint.position;
		sub.GameShotInfo();
		sub.TargetAirSTART();
		float fov = 0;
		Shoot(() => new Vector3(1, 2, 10), () => { sub.GameAim(); sub.CamZoomIn(); World.Seconds(0.3f); fov = gd.mainCam.fieldOfView; });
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
			AirShot(Vector3.zero);
		sub.GameWin();
		sub.GameResult();

		Assert.Equal(54f, gd.GetTotalScore());
		StageData stage = ud.airgunSeason[0].stageList[0];
		Assert.Equal(new object[] { 1, 54f, true, 50, true }, new object[] { stage.tryNum, stage.maxScore, gd.lastGameBreakRecord, ud.Coin, ud.airgunSeason[0].stageList[1].isPlayable });
		Assert.Empty(PlayerLoop.Errors);

		// The next start reads the result back.
		string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
		World.Start(path);
		Assert.Equal(50, ud.Coin);
		Assert.True(ud.airgunSeason[0].stageList[1].isPlayable);
		Assert.Equal(54f, ud.airgunSeason[0].stageList[0].maxScore);
	}
}
