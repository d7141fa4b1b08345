using UnityEngine;


public class PlayServiceUI : MonoBehaviour {
	
	public DCTabSelect loginSelect;
	void OnEnable(){		
		UpdateUI();	
	}
	
	public void UpdateUI()
	{
		
	}
	
	

	public void ButtonAct_LogIn(){

	}
	
	/// <summary>
	/// Logging out stores socialLogin = 1 in both the settings object and PlayerPrefs, then selects
	/// tab 1.
	/// </summary>
	public void ButtonAct_Logout(){
		SettingData.Instance.socialLogin = 1;
		PlayerPrefs.SetInt("socialLogin", 1);
		loginSelect.TabSelect(1);

	}
	
	public void ButtonAct_CloudSave(){

	}
		
	public void ButtonAct_CloudLoad(){

	}
	
	public void ButtonAct_Leaderboard(){
		
	}
	
	public void ButtonAct_Achievement(){

	}
	

}
