/*
 * Stores the chosen reward index in game data and closes itself, ignoring indexes above
 * MaxVsReward.
 */
using UnityEngine;

public class ChangeRivalUI : MonoBehaviour {
	public void ButtonAct_Select(int num) {
		int currentMaxReward = DataClass.Instance.userData.MaxVsReward;
		
		if (num > currentMaxReward) {
			return;
		}
		
		DataClass.Instance.gameData.MatchRewardIndex = num;
		GameObjectProvider.Instance.QuitObject (gameObject);
	}
}
