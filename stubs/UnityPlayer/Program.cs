// Stand-in for the Unity player: boots scene 0 of the game on the stand-in engine, presses the
// start button once the loading screen shows it, and in the title scene leaves through the exit dialog.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static int Main()
	{
		SceneManager.sceneLoaded += (scene, mode) =>
			Console.WriteLine("[start] scene loaded: " + scene.name + " at " + Time.time.ToString("0.00") + " s");
		BootScene.Register();
		PlayerLoop.LoadFirstScene();
		PlayerLoop.Step();

		UserData userData = DataClass.Instance.userData;
		Console.WriteLine("[start] save folder: " + Application.persistentDataPath);
		Console.WriteLine("[start] language: " + Localization.language);
		bool saved = File.Exists(Path.Combine(Application.persistentDataPath, "userData.bytes"));
		Console.WriteLine("[start] " + (saved ? "progress read from the save" : "no save yet (a new player)") + ": bucks " + userData.Bucks + ", coins " + userData.Coin + ", licence " + userData.License);

		if (!PlayerLoop.RunUntil(() => GameObject.Find(BootScene.StartButtonName) != null, 10f))
		{
			Console.WriteLine("[start] the start button never showed");
			return 1;
		}
		GameObject startButton = GameObject.Find(BootScene.StartButtonName);
		Console.WriteLine("[start] start button shown (\"" + startButton.GetComponent<Text>().text + "\") at " + Time.time.ToString("0.00") + " s; pressing it");
		Transform gauge = GameObject.Find("gauge").transform;
		float gaugeWidth = gauge.localScale.x;
		startButton.GetComponent<Button>().onClick.Invoke();

		if (!PlayerLoop.RunUntil(() => { if (gauge != null) gaugeWidth = Mathf.Max(gaugeWidth, gauge.localScale.x); return SceneManager.GetActiveScene().name == "title"; }, 10f))
		{
			Console.WriteLine("[start] the title scene did not load");
			return 1;
		}
		Console.WriteLine("[start] loading gauge reached " + (gaugeWidth * 100f).ToString("0") + " % of its width");
		Console.WriteLine("[start] player " + DataClass.Instance.gameData.playerData.name + " entered the title scene");

		// The title's quit, as its graph calls it: the exit dialog, whose first button saves and quits.
		GameControl.Instance.PopAppExitDialogue();
		UnityEngine.Object.FindObjectOfType<DlgButtonUI>().buttons[0].onClick.Invoke();
		if (!PlayerLoop.RunUntil(() => PlayerLoop.QuitRequested, 5f))
		{
			Console.WriteLine("[start] the exit dialog did not quit the game");
			return 1;
		}
		Console.WriteLine("[start] quit through the exit dialog at " + Time.time.ToString("0.00") + " s; progress saved: " + File.Exists(Path.Combine(Application.persistentDataPath, "userData.bytes")));
		return 0;
	}
}
