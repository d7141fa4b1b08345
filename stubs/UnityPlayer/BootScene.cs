// Stand-in for the game's boot scene file (scene 0, "start") and its "title" scene entry: the
// objects the scene would hold are built in code, in the order the game needs them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class BootScene
{
	public const string StartButtonName = "startButton";

	public static void Register()
	{
		PlayerLoop.RegisterScene("start", 0, Build);
		// The title scene's objects are not written; it loads as an empty scene.
		PlayerLoop.RegisterScene("title", 1, () => { });
	}

	static void Build()
	{
		// The managers live on one root that survives scene loads; StartFlag wakes first.
		GameObject root = new GameObject("GameManager");
		root.AddComponent<StartFlag>();
		root.AddComponent<DCPersist>();

		// Prefabs are assets: they wait under an inactive holder and come out active when copied.
		GameObject prefabs = Child(root, "prefabs");
		prefabs.SetActive(false);

		DataClass dataClass = Child(root, "DataClass").AddComponent<DataClass>();
		dataClass.gameData.currentTargetObj = new GameObject[2];
		Child(root, "SettingData").AddComponent<SettingData>();

		GameObject gameControlObj = Child(root, "GameControl");
		PlayMakerFSM fsm = gameControlObj.AddComponent<PlayMakerFSM>();
		gameControlObj.AddComponent<GameControl>().fsm = fsm;

		GameObject gopObj = Inactive(root, "GameObjectProvider");
		GameObjectProvider gop = gopObj.AddComponent<GameObjectProvider>();
		gop.grabAnchor = new Transform[0];
		gop.preparedFSM = new PlayMakerFSM[] { fsm };
		gop.preparedObjects = new GameObject[0];
		gopObj.SetActive(true);

		GameObject prefabProviderObj = Inactive(root, "PrefabProvider");
		// The exit dialog GameControl opens in the title ("pause"): button 0 quits, 1 cancels.
		GameObject pause = Child(prefabs, "pause");
		pause.AddComponent<DlgButtonUI>().buttons = new Button[] { Child(pause, "yes").AddComponent<Button>(), Child(pause, "no").AddComponent<Button>() };
		prefabProviderObj.AddComponent<PrefabProvider>().prefabObject = new GameObject[] { pause };
		prefabProviderObj.SetActive(true);

		GameObject spriteProviderObj = Inactive(root, "SpriteProvider");
		List<Sprite> sprites = new List<Sprite>();
		foreach (string spriteName in new string[] { "bucks", "coin", "icon-unlock", "star-big", "sample-wating" })
		{
			sprites.Add(Resources.Load<Sprite>("ui/" + spriteName));
		}
		spriteProviderObj.AddComponent<SpriteProvider>().preparedSprite = sprites.ToArray();
		spriteProviderObj.SetActive(true);

		GameObject resourceProviderObj = Inactive(root, "DCResourceProvider");
		DCResourceProvider resourceProvider = resourceProviderObj.AddComponent<DCResourceProvider>();
		resourceProvider.isPrimary = true;
		resourceProvider.resourcesList = new List<DCResourceProvider.ResourceEntity>();
		resourceProviderObj.SetActive(true);

		GameObject toasterObj = Inactive(root, "ToasterMessage");
		ToasterMessage toaster = toasterObj.AddComponent<ToasterMessage>();
		toaster.anim = toasterObj.AddComponent<Animator>();
		toaster.storeAnchor = Child(toasterObj, "store").transform;
		toaster.displayAnchor = Child(toasterObj, "display").transform;
		GameObject simpleMsg = Child(prefabs, "msgSimple");
		simpleMsg.AddComponent<MsgSimpleText>().msgText = simpleMsg.AddComponent<Text>();
		toaster.simpleMsgObj = simpleMsg;
		GameObject imgMsg = Child(prefabs, "msgImage");
		ImgMsgText imgMsgText = imgMsg.AddComponent<ImgMsgText>();
		imgMsgText.img = imgMsg.AddComponent<Image>();
		imgMsgText.msgText = Child(imgMsg, "text").AddComponent<Text>();
		toaster.imgMsgObj = imgMsg;
		toasterObj.SetActive(true);

		Child(root, "NTPTime").AddComponent<NTPTime>();
		Child(root, "FirebaseDBManager").AddComponent<FirebaseDBManager>();

		// The loading screen: gauge, start button (tab 0) and loading label (tab 1).
		GameObject canvas = new GameObject("LoadingCanvas");
		GameObject gauge = Child(canvas, "gauge");
		gauge.AddComponent<Image>();

		GameObject startButton = Child(canvas, StartButtonName);
		Button button = startButton.AddComponent<Button>();
		Label(startButton, "start");
		GameObject loadingLabel = Child(canvas, "loading");
		Label(loadingLabel, "loading");

		GameObject tabObj = Inactive(canvas, "interect");
		DCTabSelect tab = tabObj.AddComponent<DCTabSelect>();
		tab.tabs = new GameObject[] { startButton, loadingLabel };
		tabObj.SetActive(true);

		GameObject loadObj = Inactive(canvas, "LoadSceneUI");
		LoadSceneUI loadSceneUI = loadObj.AddComponent<LoadSceneUI>();
		loadSceneUI.sceneName = "title";
		loadSceneUI.gaugeObj = gauge;
		loadSceneUI.interect = tab;
		loadSceneUI.waitTime = 1.0f;
		loadObj.SetActive(true);

		// The scene wires the button to the loading screen's handler.
		button.onClick.AddListener(loadSceneUI.ButtonAct_Start);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	// An object whose inspector fields are set before it wakes.
	static GameObject Inactive(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	static void Label(GameObject go, string key)
	{
		go.AddComponent<Text>().text = key;
		go.AddComponent<UILocalize>().key = key;
	}
}
