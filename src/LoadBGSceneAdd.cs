/*
 * Additively loads a background scene chosen from the game data and, once that scene arrives,
 * refreshes render settings and tells SubGameControl the track is loaded. The sceneLoaded handler
 * is attached in Awake and detached in OnDisable, in both cases only after the start flag and the
 * data are present.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadBGSceneAdd : MonoBehaviour {

	public string sceneName;

	private string loadedSceneName;

	public bool isVSMode;

	void Awake(){
		if(!StartFlag.isStart){
			return;
		}
		if(DataClass.Instance == null){
			return;
		}
		GameData gameData = DataClass.Instance.gameData;
		string loadSceneName = string.Empty;
		
		SceneManager.sceneLoaded += OnSceneLoaded;

		if(string.IsNullOrEmpty(sceneName)){
			if(DataClass.Instance.gameData.isRandomBattleMode){
				switch(DataClass.Instance.userData.recentGameMode){
					case DCGameMode.AirGun:
						// Random battles pick one of the first five seasons of the recent mode,
						// since the integer Random.Range excludes 5.
						loadSceneName = SeasonStatic.airgunList[Random.Range(0, 5)].backgroundSceneName;
						break;
					case DCGameMode.ShotGun:
						loadSceneName = SeasonStatic.shotgunList[Random.Range(0, 5)].backgroundSceneName;
						break;
					case DCGameMode.AirPistol:
						loadSceneName = SeasonStatic.airpistolList[Random.Range(0, 5)].backgroundSceneName;
						break;
				}
			}else{
				// Stage type 1 outside VS mode uses the bonus background; otherwise the selected
				// season's background is used.
				if(DataClass.Instance.GetStageType() == 1 && !isVSMode){
					loadSceneName = "bg-bonus";
				}else{
					switch(DataClass.Instance.userData.recentGameMode){
						case DCGameMode.AirGun:
							loadSceneName = SeasonStatic.airgunList[gameData.selectedSeason].backgroundSceneName;
							break;
						case DCGameMode.ShotGun:
							loadSceneName = SeasonStatic.shotgunList[gameData.selectedSeason].backgroundSceneName;
							break;
						case DCGameMode.AirPistol:
							loadSceneName = SeasonStatic.airpistolList[gameData.selectedSeason].backgroundSceneName;
							break;
					}
				}
			}
		}
		
		// A set sceneName overrides every choice above; a game mode outside the three cases leaves
		// the name empty.
		loadedSceneName = !string.IsNullOrEmpty(sceneName) ? sceneName : loadSceneName;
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
			if(SubGameControl.Instance != null)
				SubGameControl.Instance.BGTrackLoaded();
		}
	}
}
