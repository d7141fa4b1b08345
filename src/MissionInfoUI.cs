/*
 * Fills the mission texts and star marks for the current stage, and redraws whenever DataClass
 * raises its mission-change action while this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionInfoUI : MonoBehaviour {

	public Text[]	missionText;
	public GameObject[] missionStarMark;

	private StageData stageData;
	
	void OnEnable() {
		// Skipped before the game has started or without DataClass, which keeps subscribe and
		// unsubscribe paired.
		if ( ! StartFlag.isStart || DataClass.Instance == null) {
			return;
		}
		
		DataClass.Instance.OnMissionDataChange.OnAction += UpdateUI;
		UpdateUI();
	}

	void OnDisable() {
		if ( ! StartFlag.isStart || DataClass.Instance == null) {
			return;
		}

		DataClass.Instance.OnMissionDataChange.OnAction -= UpdateUI;
	}


	// mission이 변경되면 텍스트를 시즌에서 읽어간다.
	private void UpdateUI() {
		// The stage is looked up once from the recent season and stage numbers and then cached for
		// later calls.
		if (stageData == null) {
			UserData userData = DataClass.Instance.userData;
			SeasonData seasonData = userData.GetSeasonData()[userData.GetRecentSeasonNum()];
			stageData = seasonData.stageList[userData.GetRecentStageNum()];
		}

		for (int i=0; i<stageData.missionList.Count; i++) {
			if (missionText != null && missionText.Length > i)
				missionText[i].text = stageData.missionList [i].GetMissionString ();
			
			if (missionStarMark != null && missionStarMark.Length > i) {
				// Cleared missions show a white star, others the same star at 20 percent opacity.
				missionStarMark [i].GetComponent<Image> ().color = (stageData.missionClearFlag [i])? Color.white : new Color (1, 1, 1, 0.2f);
			}
		}
	}
}
