// Test fixture: starts the game as a new run of the player would (fresh static state, a save
// folder of its own, the boot scene loaded) and steps the player loop.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class World
{
	public static string Start(string dataPath = null)
	{
		PlayerLoop.Reset();
		// What a new process would have: no start flag, no cached files, no registered catalogues,
		// music at full volume.
		StartFlag.isStart = false;
		((Hashtable)typeof(DCFileManager).GetField("fileCache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
		ItemStatic.dict = null;
		SeasonStatic.dict = null;
		BoostStatic.dict = null;
		DCResources.cache = null;
		DCResources.tagCache = null;
		DCResourceProvider.preparedDict = null;
		DCResourceProvider.preparedList = null;
		GameControl.pauseDepth = 0;
		typeof(MusicManager).GetField("musicVolume", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1f);

		if (dataPath == null)
		{
			dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		}
		Directory.CreateDirectory(dataPath);
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dataPath);

		BootScene.Register();
		PlayerLoop.LoadFirstScene();
		// The first frame runs DataClass.Start (the catalogue lists).
		PlayerLoop.RunUntil(() => DataClass.Instance != null, 1f);
		PlayerLoop.Step();
		return dataPath;
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			PlayerLoop.Step();
		}
	}

	public static void Seconds(float s)
	{
		PlayerLoop.Run(s);
	}
}
