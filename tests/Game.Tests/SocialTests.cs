// Sign-in, leaderboards, achievements and cloud save (issue 6) through the play-services screen and
// the leaderboard buttons, on the engine's Social stand-in and the game's own save code.
using System;
using UnityEngine;
using Xunit;

public class SocialTests
{
	static PlayServiceUI PlayService()
	{
		GameObject go = DialogTests.Inactive("playService");
		PlayServiceUI ui = go.AddComponent<PlayServiceUI>();
		DCTabSelect tab = DialogTests.Add<DCTabSelect>(go, "loginSelect");
		tab.startType = DCTab.StartType.DontInit;
		tab.tabs = new GameObject[] { new GameObject("signedIn"), new GameObject("signedOut") };
		ui.loginSelect = tab;
		go.SetActive(true);
		return ui;
	}

	[Fact]
	public void SignInSetsAndKeepsTheStateAndTheTabUntilSignOut()
	{
		string path = World.Start();
		PlayServiceUI ui = PlayService();
		Assert.Equal(1, ui.loginSelect.GetCurrentTab());

		Social.SignInWorks = false;
		try
		{
			ui.ButtonAct_LogIn();
		}
		finally
		{
			Social.SignInWorks = true;
		}
		Assert.Equal((int)SettingData.SocialLogin.None, SettingData.Instance.socialLogin);
		Assert.Equal(1, ui.loginSelect.GetCurrentTab());

		ui.ButtonAct_LogIn();
		Assert.Equal((int)SettingData.SocialLogin.Login, SettingData.Instance.socialLogin);
		Assert.Equal(0, ui.loginSelect.GetCurrentTab());

		World.Start(path);
		Assert.Equal((int)SettingData.SocialLogin.Login, SettingData.Instance.socialLogin);
		ui = PlayService();
		Assert.Equal(0, ui.loginSelect.GetCurrentTab());

		ui.ButtonAct_Logout();
		World.Start(path);
		Assert.Equal(1, PlayService().loginSelect.GetCurrentTab());
	}

	[Fact]
	public void LeaderboardAndAchievementButtonsReachTheService()
	{
		World.Start();
		Social.Requests.Clear();
		PlayServiceUI ui = PlayService();
		ui.ButtonAct_Leaderboard();
		ui.ButtonAct_Achievement();
		Assert.Equal(new[] { "ShowLeaderboardUI", "ShowAchievementsUI" }, Social.Requests);

		// The versus lobby's button is ignored while a match is running.
		VsUI vs = DialogTests.Inactive("vs").AddComponent<VsUI>();
		GameControl.Instance.fsm.ActiveStateName = "vs";
		DataClass.Instance.gameData.isVSPlay = true;
		vs.ButtonAct_Leaerboard();
		Assert.Equal(2, Social.Requests.Count);
		DataClass.Instance.gameData.isVSPlay = false;
		vs.ButtonAct_Leaerboard();
		Assert.Equal("ShowLeaderboardUI", Social.Requests[2]);
	}

	[Fact]
	public void CloudSaveRestoresTheSameProgressThroughCloudLoad()
	{
		string path = World.Start();
		UserData user = DataClass.Instance.userData;
		user.Bucks = 70;
		user.MaxVsReward = 2;
		PlayServiceUI ui = PlayService();
		ui.ButtonAct_CloudSave();
		// What CloudSave hands to the cloud: the save as DCFileManager packs it, as text.
		string sent = Convert.ToBase64String(DCFileManager.ObjectToByteArray("userData"));

		user.Bucks = 5;
		DataClass.Instance.SaveUserData();
		ui.ButtonAct_CloudLoad();
		// The native plug-in answers through SetLog; an empty answer is a failed load.
		ICloudManager.GetInstance().SetLog(string.Empty);
		Assert.Equal(5, DataClass.Instance.userData.Bucks);
		ICloudManager.GetInstance().SetLog(sent);
		Assert.Equal(70, DataClass.Instance.userData.Bucks);
		Assert.Equal(2, DataClass.Instance.userData.MaxVsReward);

		World.Start(path);
		Assert.Equal(70, DataClass.Instance.userData.Bucks);
	}
}
