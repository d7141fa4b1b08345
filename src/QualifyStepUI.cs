/*
 * Shows the number of the next shot for the most recent game mode in red rich text, once the game
 * has started.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualifyStepUI : MonoBehaviour {
	
	public Text shotCountText;
	
	void OnEnable () {	
		
		if(!StartFlag.isStart || DataClass.Instance == null){
			return;
		}
		UpdateUI();
	}
	
	void UpdateUI(){
		switch(DataClass.Instance.userData.recentGameMode){
		case DCGameMode.AirGun :
			shotCountText.text = string.Format("SHOT<size=80><color=#FF4638> {0}</color></size>",DataClass.Instance.gameData.currentShotCount+1);
		break;
		case DCGameMode.ShotGun :
			// The count is halved with integer division, so 5 shots so far gives 5/2+1, which is
			// shot 3.
			shotCountText.text = string.Format("SHOT<size=80><color=#FF4638> {0}</color></size>",DataClass.Instance.gameData.currentShotCount/2 + 1);
		break;
		case DCGameMode.AirPistol :
			shotCountText.text = string.Format("SHOT<size=80><color=#FF4638> {0}</color></size>",DataClass.Instance.gameData.currentShotCount+1);
		break;
		}
	}
}
