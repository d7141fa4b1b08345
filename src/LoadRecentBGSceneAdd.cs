/*
 * Additively loads the background of the most recently played season for the recent game mode and,
 * when it arrives, refreshes render settings and activates field camera 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadRecentBGSceneAdd : MonoBehaviour {

	public string testBgName;

	private string loadedSceneName;
	
	void Awake(){
		if(!StartFlag.isStart){
			return;
		}
		if(DataClass.Instance == null){
			return;
		}
		
		// Used when the recent game mode matches none of the cases below.
		string loadSceneName = "bg-1";
		
		SceneManager.sceneLoaded += OnSceneLoaded;

		switch(DataClass.Instance.userData.recentGameMode){
			case DCGameMode.AirGun:
				// Air gun looks the season up by key, so season number 0 maps to airgunSeason01;
				// the other modes index their lists directly.
				loadSceneName = SeasonStatic.dict["airgunSeason" + (DataClass.Instance.userData.GetRecentSeasonNum(DCGameMode.AirGun) + 1).ToString("D2")].backgroundSceneName;
				break;
			case DCGameMode.ShotGun:
				loadSceneName = SeasonStatic.shotgunList[DataClass.Instance.userData.GetRecentSeasonNum(DCGameMode.ShotGun)].backgroundSceneName;
				break;
			case DCGameMode.AirPistol:
				loadSceneName = SeasonStatic.airpistolList[DataClass.Instance.userData.GetRecentSeasonNum(DCGameMode.AirPistol)].backgroundSceneName;
				break;
		}
		
		// A non-empty testBgName overrides the chosen background.
		loadedSceneName = !string.IsNullOrEmpty(testBgName) ? testBgName : loadSceneName;
		Application.LoadLevelAdditive(loadedSceneName);
	}

	void OnDisable(){
		if(!StartFlag.isStart || DataClass.Instance == null){
			return;
		}
		SceneManager.sceneLoaded -= OnSceneLoaded;
	}

	void OnSceneLoaded(Scene scene, LoadSceneMode mode){
		if(scene.name == loadedSceneName){
			RenderSettingLoader rsLoader = FindObjectOfType<RenderSettingLoader>();
			if(rsLoader != null){
				rsLoader.UpdateRenderSetting();
			}
			FieldSpec fieldSpec = FieldSpec.Instance;
			if(fieldSpec != null){
				fieldSpec.ActiveFieldCam(1);
			}
		}
	}
}
