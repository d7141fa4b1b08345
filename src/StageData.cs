/*
 * Holds one stage's saved progress. On construction it generates missions for AirGun, ShotGun or
 * AirPistol, with targets that rise with the stage's position inside its match. GetStarNum counts
 * cleared missions. The static helpers sum the stars of one match's stages or find the last
 * playable stage in a list.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class StageData : System.Object
{
	public DCGameMode gameMode;
	public int stageNum;
	public float maxScore;
	public List<MissionData> missionList;
	public List<bool> missionClearFlag;
	public int tryNum;
	public int finalRank;
	public bool isPlayable;
	
	public StageData(DCGameMode gameMode, int stageNum, bool isPlayable = false)
	{
		this.gameMode = gameMode;
		this.stageNum = stageNum;
		this.isPlayable = isPlayable;
		
		// stageStep is the stage's index within its match, and it scales mission difficulty.
		int stageStep = stageNum % DCConst.matchSize;
		int matchNum = stageNum / DCConst.matchSize;
		
		missionList = new List<MissionData>();
		switch(gameMode)
		{
		case DCGameMode.AirGun:
			// The upper bound grows from 2 to 4 as stageStep goes from 0 to 9, and integer
			// Random.Range excludes it, so step 0 always gives 1 and step 9 gives 1 to 3.
			missionList.Add(
				new MissionData(MissionData.MissionType.Bullseye, 
				(UnityEngine.Random.Range(1, Mathf.RoundToInt(Mathf.Lerp(2, 4, ((float)stageStep) / 9))))));
			
			// The first value is 5 to 8 because the bound 9 is excluded; the second has a bound
			// that grows from 2 to 6, so step 9 gives 1 to 5.
			missionList.Add(
				new MissionData(MissionData.MissionType.SpecScore, 
				UnityEngine.Random.Range(5, 9),
				(UnityEngine.Random.Range(1, Mathf.RoundToInt(Mathf.Lerp(2, 6, ((float)stageStep) / 9))))));
			
			missionList.Add(
				new MissionData(MissionData.MissionType.TargetScore, 
				60));
			break;
		case DCGameMode.ShotGun:
			// Step 0 always gives 2 and step 9 gives 2 to 7; PerfectDouble and PerfectHit below
			// follow the same pattern, reaching 1 to 4 and 1 to 8.
			missionList.Add(
				new MissionData(MissionData.MissionType.ContinueShot, 
				(UnityEngine.Random.Range(2, Mathf.RoundToInt(Mathf.Lerp(3, 8, ((float)stageStep) / 9))))));
			
			missionList.Add(
				new MissionData(MissionData.MissionType.PerfectDouble, 
				(UnityEngine.Random.Range(1, Mathf.RoundToInt(Mathf.Lerp(2, 5, ((float)stageStep) / 9))))));
			
			missionList.Add(
				new MissionData(MissionData.MissionType.PerfectHit, 
				(UnityEngine.Random.Range(1, Mathf.RoundToInt(Mathf.Lerp(2, 9, ((float)stageStep) / 9))))));
			break;
		// AirPistol uses the same missions and ranges as AirGun.
		case DCGameMode.AirPistol:
			missionList.Add(
				new MissionData(MissionData.MissionType.Bullseye, 
				(UnityEngine.Random.Range(1, Mathf.RoundToInt(Mathf.Lerp(2, 4, ((float)stageStep) / 9))))));
			
			missionList.Add(
				new MissionData(MissionData.MissionType.SpecScore, 
				UnityEngine.Random.Range(5, 9),
				(UnityEngine.Random.Range(1, Mathf.RoundToInt(Mathf.Lerp(2, 6, ((float)stageStep) / 9))))));
			
			missionList.Add(
				new MissionData(MissionData.MissionType.TargetScore, 
				60));
			break;
		}
		
		missionClearFlag = new List<bool>();
		// Creates three clear flags, all false, for every mode, even one whose mission list stayed
		// empty.
		for(int i=0; i<3; i++)
		{
			missionClearFlag.Add(false);
		}
		
		maxScore = 0;
		finalRank = 0;
	}
	
	public int GetStarNum()
	{
		// A null flag list counts as zero stars; otherwise the result is the number of true flags.
		if(missionClearFlag == null)
		{
			return 0;
		}
		else
		{
			int clearCount = 0;
			for(int i=0; i<missionClearFlag.Count; i++)
			{
				if(missionClearFlag[i] == true)
				{
					clearCount++;
				}
			}
			
			return clearCount;
		}
	}
	
	public static int GetTotalStarInMatch(List<StageData> stageList, int matchNum)
	{
		if(stageList == null)
		{
			return 0;
		}
		
		// Match m covers stage indices m*matchSize up to (m+1)*matchSize - 1.
		int firstIndex = matchNum * DCConst.matchSize;
		
		int starCount = 0;
		for(int i=0 ; i<DCConst.matchSize; i++)
		{
			// A short list ends the sum early, so a match with fewer stored stages counts only the
			// ones present.
			if(i+firstIndex >= stageList.Count)
			{
				break;
			}
			
			starCount += stageList[i + firstIndex].GetStarNum();
		}
		
		return starCount;
	}
	
	public static StageData GetLastPlayableData(List<StageData> stageList)
	{
		if(stageList == null)
		{
			return null;
		}
		
		StageData result = null;
		
		// Scans the whole list and keeps the last playable stage, so the result is the highest
		// playable index, or null when none is playable.
		for(int i=0; i<stageList.Count; i++)
		{
			if(stageList[i].isPlayable == true)
			{
				result = stageList[i];
			}
		}
		
		return result;
	}
}
