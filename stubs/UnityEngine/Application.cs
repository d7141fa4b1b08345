// Stand-in for UnityEngine.Application, Screen, QualitySettings and their enums: a device with settable values for tests.
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage { Arabic, ChineseSimplified, ChineseTraditional, English, French, German, Indonesian, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Vietnamese }

	public static class Application
	{
		static AsyncOperation loading;

		// UNITY_PERSISTENT_DATA_PATH (read on every access), else a folder in the user's home; created on demand.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "unity-standin-data");
				Directory.CreateDirectory(path);
				return path;
			}
		}
		/// <summary>
		/// This is fixed at false here, while Unity gives true when the game runs inside the
		/// editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }

		public static void Quit() { PlayerLoop.RequestQuit(); }
		/// <summary>
		/// This only logs the link, while Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		public static void LoadLevelAdditive(string name) { SceneManager.LoadScene(name, LoadSceneMode.Additive); }
		public static AsyncOperation LoadLevelAsync(string name) { return loading = SceneManager.LoadSceneAsync(name); }
		// True while a load started here is still running.
		public static bool isLoadingLevel { get { return loading != null && !loading.isDone; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height can be set in this stub, while Unity's are read-only and report the
		/// real display.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int SystemSetting = -2;
	}

	public static class QualitySettings
	{
		public static int vSyncCount { get; set; } = 1;
	}
}
