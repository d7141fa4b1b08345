using UnityEngine;

/// <summary>
/// The scene's holder of the game's tuning data: rewards, medal scores, the prefabs a match builds
/// and the colours and fonts of each mode and language. Arrays by mode are indexed by DCGameMode.
/// </summary>
public class AppData : MonoBehaviour
{
	public static AppData Instance;

	public DCCost[] matchRewardCost;
	public DCCost[] vsRewardUnlockCost;
	public DCCost randomBattleCost;
	public DCCost randomBattleMatchReward;
	public int[] medalScore;
	public int[] bonusStageReward;

	public GameObject camControlPrefab;
	public GameObject targetAirgun;
	public GameObject[] charObj;
	public GameObject[] char1stObj;

	public Color[] seasonBtnColor;
	public Color[] stageBtnColor;
	public LocalData[] localData;

	void Awake()
	{
		// The first one is kept; a later copy removes itself.
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
	}

	public GameObject GetCharObj(DCGameMode gameMode)
	{
		return charObj[(int)gameMode];
	}

	public GameObject GetChar1stObj(DCGameMode gameMode)
	{
		return char1stObj[(int)gameMode];
	}

	public Color GetSeasonBtnColor(DCGameMode gameMode)
	{
		return seasonBtnColor[(int)gameMode];
	}

	public Color GetStageBtnColor(DCGameMode gameMode)
	{
		return stageBtnColor[(int)gameMode];
	}

	/// <summary>
	/// The multiplier of that try of a bonus stage; later tries keep the last one.
	/// </summary>
	public int GetRewardForBonusStage(int tryNum)
	{
		return bonusStageReward[Mathf.Clamp(tryNum, 0, bonusStageReward.Length - 1)];
	}

	public LocalData GetLocalData(string languageCode)
	{
		for (int i = 0; i < localData.Length; i++)
		{
			if (localData[i].localCode == languageCode)
				return localData[i];
		}
		return null;
	}
}
