// Stand-in for UnityEngine.Social (sign-in, leaderboards, achievements): records and logs what was asked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Social
	{
		// Whether Authenticate succeeds.
		public static bool SignInWorks = true;
		public static readonly List<string> Requests = new List<string>();
		public static readonly LocalUser localUser = new LocalUser();

		public static void ShowLeaderboardUI() { Record("ShowLeaderboardUI"); }
		public static void ShowAchievementsUI() { Record("ShowAchievementsUI"); }

		internal static void Record(string request)
		{
			Requests.Add(request);
			Debug.Log("Social: " + request);
		}
	}

	public class LocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			Social.Record("Authenticate");
			// Calls back at once with SignInWorks; Unity asks the active social platform.
			authenticated = Social.SignInWorks;
			callback?.Invoke(authenticated);
		}
	}
}
