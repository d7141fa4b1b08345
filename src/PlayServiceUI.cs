/*
 * Drives the social-services panel. A two-tab selector mirrors the stored login state, the login
 * and logout buttons go through Unity's Social API and persist the choice to PlayerPrefs, and the
 * cloud buttons push or pull the user data through ICloudManager.
 */
using UnityEngine;


public class PlayServiceUI : MonoBehaviour {
	
	public DCTabSelect loginSelect;
	void OnEnable(){		
		UpdateUI();	
	}
	
	public void UpdateUI()
	{
		// Tab 0 stands for logged in; any other stored value selects tab 1.
		loginSelect.TabSelect(SettingData.Instance.socialLogin == (int)SettingData.SocialLogin.Login ? 0 : 1);
	}
	
	

	public void ButtonAct_LogIn(){
		// The setting changes only after a successful authentication, so a failed attempt leaves
		// the tabs as they were.
		Social.localUser.Authenticate((success) => {
			if (!success)
				return;
			SettingData.Instance.socialLogin = (int)SettingData.SocialLogin.Login;
			PlayerPrefs.SetInt("socialLogin", SettingData.Instance.socialLogin);
			UpdateUI();
		});
	}
	
	public void ButtonAct_Logout(){
		SettingData.Instance.socialLogin = (int)SettingData.SocialLogin.Logout;
		PlayerPrefs.SetInt("socialLogin", (int)SettingData.SocialLogin.Logout);
		loginSelect.TabSelect(1);

	}
	
	// The save goes to the cloud as DCFileManager packs it, as base64 text.
	public void ButtonAct_CloudSave(){
		DataClass.Instance.SaveUserData();
		ICloudManager.GetInstance().SaveCloud(System.Convert.ToBase64String(DCFileManager.ObjectToByteArray(DataClass.userDataFile)));
	}
		
	public void ButtonAct_CloudLoad(){
		// An incomplete load is ignored. Otherwise the decoded package body replaces the user
		// data, which is then saved locally.
		ICloudManager.GetInstance().LoadCloud((text, complete) => {
			if (!complete)
				return;
			DataClass.Instance.userData = (UserData)DCFileManager.FromString(System.Convert.FromBase64String(text)).FileBody;
			DataClass.Instance.SaveUserData();
		});
	}
	
	public void ButtonAct_Leaderboard(){
		Social.ShowLeaderboardUI();
	}
	
	public void ButtonAct_Achievement(){
		Social.ShowAchievementsUI();
	}
	

}
