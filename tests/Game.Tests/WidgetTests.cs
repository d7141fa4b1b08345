// Providers, pools, UI widgets, effects and sound (issue 11): each job tried through the game's own
// classes, with the objects its scene or prefab would hold built here.
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class WidgetTests
{
	static AudioSource Playing(AudioClip clip)
	{
		return Object.FindObjectsOfType<AudioSource>().FirstOrDefault(s => s.clip == clip && s.isPlaying);
	}

	[Fact]
	public void ProvidersStartAndCopyByNameAndThePoolReusesWhatItTookBack()
	{
		World.Start();
		// Two scene objects under one name start and quit with the panel that links them.
		GameObject[] bars = { DialogTests.Inactive("topBar"), DialogTests.Inactive("topBar") };
		GameObjectProvider.Instance.InsertObjectList(bars);
		GameObject panel = DialogTests.Inactive("panel");
		panel.AddComponent<DCToggleLink>().linkedObj = new[] { "topBar" };
		panel.SetActive(true);
		Assert.All(bars, bar => Assert.True(bar.activeSelf));
		panel.SetActive(false);
		Assert.All(bars, bar => Assert.False(bar.activeSelf));

		// A button copies a prefab by name under the tagged anchor, keeping the prefab's local place,
		// from PrefabProvider's list and then from the resource table, whose "fx" set is cached.
		GameObject anchor = new GameObject("UIAnchor") { tag = "UIAnchor" };
		anchor.transform.position = new Vector3(50, 0, 0);
		DialogTests.Prefab("badge", go => go.transform.localPosition = new Vector3(0, 10, 0));
		GameObject resources = DialogTests.Inactive("resources");
		resources.AddComponent<DCResourceProvider>().resourcesList = new List<DCResourceProvider.ResourceEntity> {
			new DCResourceProvider.ResourceEntity { name = "badge", path = "fx/badge", type = DCResourceProvider.ResourceType.GameObject, tag = "fx" } };
		resources.SetActive(true);
		Resources.Register("fx/badge", DialogTests.Asset("badgeOld"));
		Button press = DialogTests.Add<Button>(anchor, "button");
		DCButtonToInstance button = press.gameObject.AddComponent<DCButtonToInstance>();
		button.prefabName = "badge";
		button.parentTag = "UIAnchor";
		press.onClick.Invoke();
		Transform copy = anchor.transform.GetChild(1);
		Assert.Equal("badge(Clone)", copy.name);
		Assert.Equal(new Vector3(50, 10, 0), copy.position);

		button.loadResource = true;
		press.onClick.Invoke();
		Resources.Register("fx/badge", DialogTests.Asset("badgeNew"));
		press.onClick.Invoke();
		DCResourceProvider.UnloadTagSet("fx");
		press.onClick.Invoke();
		string[] names = Enumerable.Range(2, 3).Select(i => anchor.transform.GetChild(i).name).ToArray();
		Assert.Equal(new[] { "badgeOld(Clone)", "badgeOld(Clone)", "badgeNew(Clone)" }, names);

		// An animation's sound event plays through the "audio" pool; a finished sound goes back
		// and the next is played on it.
		Resources.Register("sound/shot", new AudioClip { length = 0.2f });
		DCAnimToSound gun = new GameObject("gun").AddComponent<DCAnimToSound>();
		gun.SoundPop("shot");
		SpawnPool pool = PoolManager.Pools["audio"];
		Transform first = pool.group.GetChild(0);
		Assert.True(first.GetComponent<AudioSource>().isPlaying);
		World.Seconds(0.3f);
		Assert.False(pool.IsSpawned(first));
		gun.SoundPop("shot");
		gun.SoundPop("shot");
		Assert.True(pool.IsSpawned(first));
		Assert.Equal(2, pool.group.childCount);
		Assert.Empty(PlayerLoop.Errors);

		// A killed member stays listed: the next free one is the live hidden one, and the group
		// still starts and quits the other members with their children.
		GameObject[] coins = { new GameObject("coin"), DialogTests.Inactive("coin") };
		DialogTests.Add<Transform>(coins[1], "shine").gameObject.SetActive(false);
		GameObjectProvider.Instance.InsertObjectList(coins);
		GameObjectProvider.Instance.KillObject(coins[0]);
		World.Frames(1);
		Assert.Same(coins[1], GameObjectProvider.Instance.GetObjectNotActive("coin"));
		GameObjectProvider.Instance.StartupChildObject("coin");
		Assert.True(coins[1].transform.GetChild(0).gameObject.activeSelf);
		GameObjectProvider.Instance.QuitChildObject("coin");
		Assert.False(coins[1].activeSelf);

		// A closing toast not taken from a pool (no pool named) falls back to a plain close.
		GameObject toast = new GameObject("toast");
		toast.AddComponent<DCAnimateDespawn>();
		GameObjectProvider.Instance.QuitObject(toast);
		Assert.False(toast.activeSelf);

		// A scene's provider that prepared no FSM answers an unknown name with null.
		Object.Destroy(GameObjectProvider.Instance.gameObject);
		World.Frames(1);
		GameObject holder = DialogTests.Inactive("GameObjectProvider");
		holder.AddComponent<GameObjectProvider>();
		holder.SetActive(true);
		Assert.Null(GameObjectProvider.Instance.GetFSM("GameControl"));
	}

	[Fact]
	public void LinkedMarkersFollowTheirAnchorAndABackdropFillsItsPanel()
	{
		World.Start();
		// A marker whose anchor is set after it woke follows that anchor's place and turn.
		GameObject marker = new GameObject("marker"), anchor = new GameObject("target");
		anchor.transform.position = new Vector3(1, 2, 3);
		anchor.transform.rotation = Quaternion.Euler(0, 90, 0);
		marker.AddComponent<DCLinkPosition>().anchorObj = anchor;
		marker.AddComponent<DCLinkRotation>().anchorObj = anchor;
		World.Frames(1);
		Assert.Equal(anchor.transform.position, marker.transform.position);
		Assert.Equal(anchor.transform.rotation, marker.transform.rotation);

		// A backdrop stretches over its panel, extendSize larger on each axis.
		RectTransform panel = new GameObject("panel").AddComponent<RectTransform>();
		panel.sizeDelta = new Vector2(300, 200);
		RectTransform backdrop = DialogTests.Add<RectTransform>(panel.gameObject, "backdrop");
		backdrop.gameObject.AddComponent<StartAndFillRect>().extendSize = 20;
		World.Frames(1);
		Assert.Equal(new Vector2(320, 220), backdrop.rect.size);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void TabGroupRadioAndToggleButtonsAndTheSoloAreaShowTheChosenPanel()
	{
		World.Start();
		// The scene's tab buttons call the group's TabSelect: marks and pages move together.
		DCTabSelect marks = MatchTests.Add<DCTabSelect>(null, "marks", 2), pages = MatchTests.Add<DCTabSelect>(null, "pages", 2);
		GameObject groupObj = DialogTests.Inactive("tabGroup");
		DCTabGroupSelect group = groupObj.AddComponent<DCTabGroupSelect>();
		group.tabGroup = new DCTab[] { marks, pages };
		group.firstTabs = 1;
		System.Action<int> shows = n => Assert.All(new[] { marks, pages }, tab => Assert.Equal(new[] { n == 0, n == 1 }, tab.tabs.Select(t => t.activeSelf)));
		groupObj.SetActive(true);
		shows(1);
		group.TabSelect(0);
		shows(0);

		// Radio buttons: each opens its panel and closes its sibling; pressed again it closes.
		GameObject[] panels = { DialogTests.Inactive("rankPanel"), DialogTests.Inactive("missionPanel") };
		GameObjectProvider.Instance.InsertObjectList(panels);
		Button[] radios = new Button[2];
		for (int i = 0; i < 2; i++)
		{
			radios[i] = DialogTests.Add<Button>(groupObj, "radio" + i);
			DCButtonToRadioToggle radio = radios[i].gameObject.AddComponent<DCButtonToRadioToggle>();
			radio.toggleObjectName = panels[i].name;
			radio.siblingToggleObjName = new[] { panels[1 - i].name };
			radio.siblingToggleObj = new GameObject[0];
		}
		radios[0].onClick.Invoke();
		Assert.True(panels[0].activeSelf);
		radios[1].onClick.Invoke();
		Assert.Equal(new[] { false, true }, panels.Select(p => p.activeSelf));
		radios[1].onClick.Invoke();
		Assert.False(panels[1].activeSelf);

		// The popup area holds one panel: opening the shop closes the options the toggle opened.
		new GameObject("popup").AddComponent<SoloUIManager>();
		GameObject[] popups = { DialogTests.Inactive("option"), DialogTests.Inactive("shop") };
		foreach (GameObject popup in popups)
		{
			popup.AddComponent<SoloAssign>().soloName = "popup";
		}
		GameObjectProvider.Instance.InsertObjectList(popups);
		Button toggle = DialogTests.Add<Button>(groupObj, "optionButton");
		toggle.gameObject.AddComponent<DCButtonToToggleObject>().toggleObjectName = "option";
		toggle.onClick.Invoke();
		Assert.True(popups[0].activeSelf);
		GameObjectProvider.Instance.StartupObject("shop");
		Assert.Equal(new[] { false, true }, popups.Select(p => p.activeSelf));
		toggle.onClick.Invoke();
		Assert.Equal(new[] { true, false }, popups.Select(p => p.activeSelf));
		toggle.onClick.Invoke();
		Assert.False(popups[0].activeSelf);

		// A panel of an area whose manager is not there yet opens and closes untracked.
		GameObject side = DialogTests.Inactive("sidePanel");
		side.AddComponent<SoloAssign>().soloName = "sideArea";
		side.SetActive(true);
		side.SetActive(false);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void EffectsCountColourMoveAndFlipFramesOverTime()
	{
		// A badge built with the first scene wakes at time zero; after its delay it drifts to a
		// point of its range (here one point).
		PlayerLoop.Reset();
		DCRandomMoveToPoint drift = new GameObject("badge").AddComponent<DCRandomMoveToPoint>();
		drift.minRange = drift.maxRange = new Vector3(0, 50, 0);
		drift.speed = 100f;
		drift.startDelay = 0.1f;
		World.Seconds(1f);
		Assert.Equal(new Vector3(0, 50, 0), drift.transform.localPosition);

		World.Start();
		// A looping crowd sound that the scene starts with a half-second fade: a count from 0 to
		// 100 % of its volume in steps.
		GameObject crowd = DialogTests.Inactive("crowd");
		AudioSource source = crowd.AddComponent<AudioSource>();
		source.volume = 0.8f;
		source.loop = true;
		source.clip = Resources.Load<AudioClip>("sound/crowd");
		crowd.AddComponent<DCAudioControl>().fadeTime = 0.5f;
		crowd.SetActive(true);
		// A cheer without a fade.
		GameObject cheer = DialogTests.Inactive("cheer");
		AudioSource cheerSource = cheer.AddComponent<AudioSource>();
		cheerSource.volume = 0.6f;
		cheerSource.clip = Resources.Load<AudioClip>("sound/cheer");
		DCAudioControl cheerControl = cheer.AddComponent<DCAudioControl>();
		cheer.SetActive(true);
		World.Frames(1);
		Assert.False(source.enabled);

		// A hit marker that fades out, rises and flips through four frames over one second.
		AnimationCurve curve = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
		GameObject fx = DialogTests.Inactive("hitMarker");
		DCColorAnim colour = fx.AddComponent<DCColorAnim>();
		colour.img = fx.AddComponent<Image>();
		colour.animCurve = curve;
		colour.startColor = Color.white;
		colour.endColor = new Color(1, 1, 1, 0);
		DCLocalPosAnim move = fx.AddComponent<DCLocalPosAnim>();
		move.pos1 = new Vector3(0, 0, 0);
		move.pos2 = new Vector3(0, 100, 0);
		move.animCurve = curve;
		DCImageSeqAnim frames = fx.AddComponent<DCImageSeqAnim>();
		frames.imgSprite = DialogTests.Add<Image>(fx, "frame");
		frames.spriteSeq = Enumerable.Range(0, 4).Select(i => Resources.Load<Sprite>("fx/hit" + i)).ToArray();
		frames.animCurve = curve;

		GameObjectProvider.Instance.StartupObject(crowd);
		fx.SetActive(true);
		Assert.True(source.isPlaying);
		Assert.Equal(0f, source.volume);
		World.Seconds(0.25f);
		Assert.InRange(source.volume, 0.01f, 0.79f);
		World.Seconds(0.45f);
		Assert.InRange(colour.img.color.a, 0.29f, 0.31f);
		Assert.InRange(fx.transform.localPosition.y, 69f, 71f);
		Assert.Equal("hit2", frames.imgSprite.sprite.name);
		// They run on game time: a paused game holds them.
		GameControl.PauseGame();
		World.Seconds(1f);
		Assert.InRange(fx.transform.localPosition.y, 69f, 71f);
		Assert.InRange(colour.img.color.a, 0.29f, 0.31f);
		GameControl.ResumeGame();

		World.Seconds(0.5f);
		Assert.Equal(0.8f, source.volume);
		Assert.Equal(colour.endColor, colour.img.color);
		Assert.Equal(new Vector3(0, 100, 0), fx.transform.localPosition);
		Assert.Equal("hit3", frames.imgSprite.sprite.name);

		// The cheer, quit and then restarted as the audio pool restarts a sound (enable, init,
		// Startup), plays at its own volume again.
		GameObjectProvider.Instance.StartupObject(cheer);
		GameObjectProvider.Instance.QuitObject(cheer);
		cheer.SetActive(true);
		cheerControl.init();
		cheerControl.Startup();
		Assert.Equal(0.6f, cheerSource.volume);

		// The aim gauges follow their amounts (ScopeAimTime sets them each frame) also where the
		// two are equal: full and red at first, then the colour halfway and the fill to match.
		ImageCircleGauge image = DialogTests.Inactive("aimGauge").AddComponent<ImageCircleGauge>();
		image.circleGaugeImg = image.gameObject.AddComponent<Image>();
		SpriteCircleGauge sprite = DialogTests.Inactive("aimSprite").AddComponent<SpriteCircleGauge>();
		sprite.circleGaugeRanderer = sprite.gameObject.AddComponent<SpriteRenderer>();
		sprite.circleGaugeRanderer.sharedMaterial = new Material();
		image.gameObject.SetActive(true);
		sprite.gameObject.SetActive(true);
		World.Frames(1);
		Assert.Equal(Color.red, image.circleGaugeImg.color);
		Assert.Equal(Color.red, sprite.circleGaugeRanderer.color);
		image.colorAmt = sprite.colorAmt = 0.5f;
		World.Frames(1);
		image.fillAmt = sprite.fillAmt = 0.5f;
		World.Frames(1);
		Assert.Equal(0.5f, image.circleGaugeImg.fillAmount);
		Assert.Equal(0.5f, sprite.circleGaugeRanderer.material.GetFloat("_Fill"));

		// The particle camera renders its texture when it wakes and then once a frame.
		GameObject particles = DialogTests.Inactive("particleCamera");
		Camera particleCam = particles.AddComponent<Camera>();
		particleCam.orthographic = true;
		particles.AddComponent<ParticleCamera>();
		int renders = 0;
		Camera.CameraCallback counter = cam => renders += cam == particleCam ? 1 : 0;
		Camera.onPostRender += counter;
		particles.SetActive(true);
		World.Frames(3);
		Camera.onPostRender -= counter;
		Assert.Equal(4, renders);
		Assert.Empty(PlayerLoop.Errors);
	}

	[Fact]
	public void SoundPopsAtTheEffectVolumeAndMusicFadesANewTrackIn()
	{
		World.Start();
		AudioClip pop = new AudioClip { length = 0.5f };
		Resources.Register("sound/uiPop", pop);
		GameObject popup = DialogTests.Inactive("popup");
		popup.AddComponent<DCSoundPop>().soundName = "uiPop";

		popup.SetActive(true);
		Assert.Equal(1f, Playing(pop).volume);
		World.Seconds(0.6f);
		Assert.Null(Playing(pop));

		// The title music fades out and the match music fades in to full volume.
		AudioClip title = new AudioClip(), match = new AudioClip();
		MusicManager.play(title, 0f, 0f);
		AudioSource music = Playing(title);
		Assert.Equal(1f, music.volume);
		MusicManager.play(match, 1f, 0.5f);
		World.Seconds(0.25f);
		Assert.Same(title, music.clip);
		Assert.InRange(music.volume, 0.01f, 0.99f);
		World.Seconds(0.75f);
		Assert.Same(match, music.clip);
		Assert.InRange(music.volume, 0.01f, 0.99f);
		World.Seconds(2f);
		Assert.Equal(1f, music.volume);
		Assert.Empty(PlayerLoop.Errors);
	}
}
