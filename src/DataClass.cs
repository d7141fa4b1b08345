using System;
using UnityEngine;

/// <summary>
/// Holds the game's data for the whole run: the session state (gameData) and the player's save
/// (userData). The first instance stays across scene loads; a later one destroys itself.
/// </summary>
public class DataClass : MonoBehaviour
{
	public static DataClass Instance;

	public GameData gameData = new GameData();
	public UserData userData;

	public bool isGameEnd;

	public DCAction OnMissionDataChange;

	public const string userDataFile = "userData";

	void Awake()
	{
		if (Instance != null || StartFlag.isStart == false)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);

		// The user's file, then its backup, then the default data under Resources "data/".
		userData = DCFileManager.readFileBodyT<UserData>(userDataFile);
		if (userData == null)
		{
			userData = new UserData();
		}
		userData.DataInit();
	}

	void Start()
	{
		// The catalogue entries register themselves in Awake, so the lists are built here.
		ItemStatic.MakeList();
		SeasonStatic.MakeList();
	}

	public void SaveUserData()
	{
		DCFileManager.InsertFileDataToCache(userDataFile, new DCFileData(userDataFile, userData));
		DCFileManager.GetDCFileData(userDataFile).FileBody = userData;
		// Writes a copy, keeps the previous file as the backup and moves the copy in place.
		DCFileManager.writeCacheFile(userDataFile);
	}

	// 0 qualifying stage, 1 bonus stage (steps 3 and 8 of a match), 2 final round (step 9).
	public int GetStageType()
	{
		int step = userData.GetRecentStageNum() % DCConst.matchSize;
		if (step == 3 || step == 8)
		{
			return 1;
		}
		if (step == 9)
		{
			return 2;
		}
		return 0;
	}

	public bool CheckDayPass()
	{
		if (userData.CheckLastAttendanceDate())
		{
			userData.UpdateLastAttendanceDate();
			return true;
		}
		return false;
	}

	public DCCost GetCurrentMatchReward()
	{
		if (gameData.isRandomBattleMode)
		{
			return AppData.Instance.randomBattleMatchReward;
		}
		// The winner takes both fees: the tier's reward is twice its fee, as the versus screen shows.
		DCCost fee = AppData.Instance.matchRewardCost[gameData.MatchRewardIndex];
		return new DCCost(fee.type, fee.amount * 2);
	}

	// Boosts bought for a game that was never played are taken back.
	public bool ResotoreBoostCost()
	{
		if (gameData.gamePlayIsConfirmed || gameData.boostLevel == null)
		{
			return false;
		}
		foreach (int level in gameData.boostLevel.Values)
		{
			if (level > 0)
			{
				gameData.ResetBoostLevel();
				return true;
			}
		}
		return false;
	}

	// gameData's current season and stage are the user's recent ones, as a stage slot sets them; a
	// versus match, which picks no stage, plays at them too (the air target's size and sway).
	public void SetCurrentStage()
	{
		DCGameMode mode = userData.recentGameMode;
		int season = userData.GetRecentSeasonNum(mode);
		gameData.currentSeasonStatic = SeasonStatic.GetSeasonStatic(mode, season);
		gameData.currentSeasonData = userData.GetSeasonData(mode)[season];
		gameData.currentStageData = gameData.currentSeasonData.stageList[userData.GetRecentStageNum(mode)];
	}

	public void MakeRandomBattleData()
	{
		SetCurrentStage();
		gameData.gameType = GameData.GameType.vsGame;
		gameData.isRandomBattleMode = true;
		gameData.vsPlayerData = new CharacterData(true, false);
		userData.LastRandomBattleTime = DateTime.Now.ToOADate();
	}
}
