/*
 * Ranks every scoreboard entry by total score, highest first, with the earlier last shot time
 * winning ties. It then fills the rank slots in that order, marking entry 0 as the player.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

public class RankListUI : MonoBehaviour {
	
	public RankSlotUI[] rankSlot;
	
	List<RankRecord> rankRecord;
	int playerRank;
	
	
	class RankRecord{
		public int index;
		public float score;
		public float shotTime;
		
		public RankRecord (int _index, float _score, float _shotTime ){
			index = _index;
			score = _score;
			shotTime = _shotTime;
		}
	}
	
	void OnEnable () {
		GameData gameData = DataClass.Instance.gameData;
		rankRecord = new List<RankRecord>();
		for(int i=0; i<gameData.scoreboardList.Count;i++){                                                      
			rankRecord.Add( new RankRecord(i , gameData.scoreboardList[i].GetTotalScore(), gameData.scoreboardList[i].lastShotTime)  );                                                                                                                                                                                                                                                
		}
		
		// For example, two scores of 9.5 with shot times of 12 and 10 rank the 10 entry first.
		rankRecord = rankRecord.OrderByDescending(record => record.score).ThenBy(record => record.shotTime).ToList()  ;    
		
		for(int i=0; i<rankRecord.Count; i++){
			if(rankRecord[i].index == 0){
				playerRank = i;
				break;
			}
		}
		UpdateUI();
	}
	
	void UpdateUI(){
		
		// Each slot takes the record at its rank, so there must be at least as many records as
		// slots.
		for(int i=0; i<rankSlot.Length; i++){
			rankSlot[i].Init(rankRecord[i].index , (rankRecord[i].index == 0) );
		}
	}
	
}
