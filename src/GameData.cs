using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GameData {
	public enum GameType
	{
		singleGame,
		vsGame
	}

	public enum GameState
	{
		Ready,
		Play,
		Result
	}

	public CharacterData playerData;
	public CharacterData vsPlayerData;
	public bool isLoadingPage;

	public bool isVSPlay;
	public bool isVSReady;

	public GameType gameType;
	public GameState gameState;

	public DCGameMode selectedGameMode;
	public int selectedSeason;

	public List<ScoreboardData> scoreboardList;
	//----------------------------------------
	//2014.10.28) 슛오프 변수.
	//------------------
	public int currentShotCount = 0;
	// 랜덤배틀모드 점수 변수
	public bool isRandomBattleMode = false;
	public float lastPlayerScore = 0;
	//------------------
	public bool isShootOffMode = false;
	public bool IsShootOffMode {
		get { return isShootOffMode; }
		set {
			isShootOffMode = value;
			OnShootOffModeChange.doAction(isShootOffMode);
		}
	}

	public DCAction<bool> OnShootOffModeChange;
	//------------------
	//----------------------------------------

	//보너스 게임에서 적용되는 변수.
	public int bonusGameHeart = 0;

	[System.NonSerialized]
	public DCAction<int> OnBonusGameHeartChange;

	public int BonusGameHeart {
		get { return bonusGameHeart; }
		set {
			// Negative values are stored as 0, so listeners never see fewer than zero hearts.
			bonusGameHeart = Mathf.Max (value, 0);
			OnBonusGameHeartChange.doAction (bonusGameHeart);
		}
	}

	//스코어 관련 변수.
	public bool lastGameBreakRecord = false;
	public bool newGoldAcquire = false;

	public DCAction OnScoreDataChange;
	public DCAction<int> OnScoreDataFinalChange;

	public float aimStartTime = 0;
	public float aimEndTime = 0;

	//outfit = 의상(화살+이펙트+이동지점+표적물)
	//gameMenu 선택을 제외한 엔딩크레딧에 다시 플레이에서 이변수를 사용한다.(미라클 앤 기프트는 제외) - messenger.send("initAllState")
	//숫게임의 경우에는 UI에서 막기때문에 이변수 사용가능하다.(라이트한 게임은 한계오면 게임끝내야됨 즉 다시하기, 싱글모드 데이터 초기화 가능) 
	public bool gamePlayIsConfirmed = false;

	public SeasonStatic currentSeasonStatic;

	public SeasonData currentSeasonData;
	public StageData currentStageData;

	//current char obj 플레이어의 게임 프리팹(평상시에는 계속 달라져있다.)  
	//current 1st char obj 원래 게임이 시작됐을 때 불러온 캐릭터 프리팹
	public GameObject currentCharObj;
	public GameObject current1stCharObj;

	public CharOutfit currentCharOutfit;
	//주요 이펙트 정보 포함
	public CharOutfit currentChat1stOutfit;

	public GameObject[] currentTargetObj;

	public Transform currentAimpoint1;
	public Transform currentAimpoint2;
	public Camera mainCam;

	//loadBallon 스크립트를 베이스해서 만들어 졌다.
	public CameraZoomAnim zoomCam;
	public Camera scopeCam;
	public ScopeAimTime scopeTime;

	//air gun의 모던 1.1, 문명 1.0 모드에서 사용되는 에어건 표적 위치 백업.
	public int noHitCount = 0;
	public List<Vector2> airGunTargetPosition;

	//에어건 게임에서 부스트 레벨을 담당하는 곳 - 20141013
	public Dictionary <string, int> boostLevel;
	public DCAction <string, int> OnBoostLevelChange;

	public int GetBoostLevel(string boostId)
	{
		// A null map or unknown id reads as level 0, so callers need no setup first.
		if (boostLevel == null || !boostLevel.ContainsKey(boostId))
			return 0;

		return boostLevel [boostId];
	}

	public void SetBoostLevel(string boostId, int level)
	{
		if (boostLevel == null)
			boostLevel = new Dictionary<string, int> ();
	
		if (	boostLevel.ContainsKey (boostId) )
			boostLevel[ boostId ] = level;
		else
			boostLevel.Add (boostId, level);

		OnBoostLevelChange.doAction (boostId, level);
	}

	public void ResetBoostLevel()
	{
		// With no map yet, gamePlayIsConfirmed is left unchanged and no change event fires.
		if (boostLevel == null)
			return;

		gamePlayIsConfirmed = false;
		boostLevel.Clear ();

		// Only zoom and slow are announced as reset; listeners for other ids get no event when the
		// map is cleared.
		OnBoostLevelChange.doAction ("zoom", 0);
		OnBoostLevelChange.doAction ("slow", 0);
	}

	//20141013) 매치보상관련.
	public int matchRewardIndex = 0;
	public DCAction<int> OnMatchRewardIndexChange;

	public int MatchRewardIndex {
		get { return matchRewardIndex; }
		set {
			// The index is clamped to 0..3; setting 5 stores 3 and reports 3.
			matchRewardIndex = Mathf.Clamp (value, 0, 3);
			OnMatchRewardIndexChange.doAction (matchRewardIndex);
		}
	}

	//제일 중요한 함수다. 스코어 보드는 싱글(+3)과 멀티(2)가 있고 경쟁자의 수와 경쟁자의 이름이 적혀있다.
	//경쟁자의 이름은 숫자만큼 이름을 적어야되고 순서도 경쟁자 리스트 순서대로 해야된다.
	//이 변수가 스코어 리스트를 담당한다.(스코어 변경 불가능 - 변경해도 원래대로 불러옴) 실제 스코어 리스트는 DataClass.Instance.localscoreList의 ScoreClass다. 
	//scoreboardList[로컬플레이를 한 유저/0] 경쟁자1[1] 경쟁자2[2] 경쟁자3[3] 경쟁자4[4] 경쟁자5[5].. 쭈 ~ 욱
	List<ScoreboardData> MakeScoreboardList(int count, DCGameMode gameMode, int scoreType, params string[] playerNames)
	{
		List<ScoreboardData> list = new List<ScoreboardData> ();

		for (int i = 0; i < count; ++i) {
			// Missing names become empty strings, so count may exceed the names given; 2 slots
			// with 6 names keep only the first two.
			list.Add (new ScoreboardData (gameMode, scoreType, playerNames == null || playerNames.Length <= i ? string.Empty : playerNames [i]));
		}

		return list;
	}

	public void SetupScoreList() {
		IsShootOffMode = false;
		if (gameType == GameType.singleGame)
		{
			if (selectedGameMode == DCGameMode.AirGun)
			{
				switch (DataClass.Instance.GetStageType ())
				{
					case 0:
					scoreboardList = MakeScoreboardList (1, DCGameMode.AirGun, (int)ScoreType.GAME_ITEM);
						break;
					//modern stage 2.0은 duel 모드가 따로 없어서 날샷으로 해서 숫자 1이 되었다.
					case 1:
					scoreboardList = MakeScoreboardList (1, DCGameMode.AirGun, (int)ScoreType.GAME_ITEM);
						break;
					case 2:
					scoreboardList = MakeScoreboardList (6, DCGameMode.AirGun, (int)ScoreType.SEASON_MATCH, 
					"PLAYER", "KEDI", "JAMES", "SIMSON", "STEVE", "CHALES");
						break;
				}
				//에어건이기 때문에 좌표 저장한 것도 클리어 해줘야 한다.
				if (airGunTargetPosition == null)
				{
					airGunTargetPosition = new List<Vector2> ();
				}
				//리셋.
				airGunTargetPosition.Clear ();
			}
			else if (selectedGameMode == DCGameMode.ShotGun)
			{
				switch (DataClass.Instance.GetStageType ())
				{
					case 0:
					scoreboardList = MakeScoreboardList (1, DCGameMode.ShotGun, (int)ScoreType.GAME_ITEM);
						break;
					//modern stage 2.0은 duel 모드가 따로 없어서 날샷으로 해서 숫자 1이 되었다.
					case 1:
					scoreboardList = MakeScoreboardList (1, DCGameMode.ShotGun, (int)ScoreType.GAME_ITEM);
						break;
					case 2:
					scoreboardList = MakeScoreboardList (6, DCGameMode.ShotGun, (int)ScoreType.SEASON_MATCH, 
					"YOU", "KEDI", "JAMES", "SIMSON", "STEVE", "CHALES");  
						break;
				}
			}
			else if (selectedGameMode == DCGameMode.AirPistol)
			{
				switch (DataClass.Instance.GetStageType ())
				{
					case 0:
					scoreboardList = MakeScoreboardList (1, DCGameMode.AirPistol, (int)ScoreType.GAME_ITEM);
						break;
					//modern stage 2.0은 duel 모드가 따로 없어서 날샷으로 해서 숫자 1이 되었다.
					case 1:
					scoreboardList = MakeScoreboardList (1, DCGameMode.AirPistol, (int)ScoreType.GAME_ITEM);
						break;
					case 2:
					scoreboardList = MakeScoreboardList (6, DCGameMode.AirPistol, (int)ScoreType.SEASON_MATCH, 
					"PLAYER", "KEDI", "JAMES", "SIMSON", "STEVE", "CHALES");
						break;
				}
				//에어건이기 때문에 좌표 저장한 것도 클리어 해줘야 한다.
				if (airGunTargetPosition == null)
				{
					airGunTargetPosition = new List<Vector2> ();
				}
				//리셋.
				airGunTargetPosition.Clear ();
			}
		}
		else
		{
			// Versus play always has two slots: index 0 for the local player and index 1 for the
			// rival.
			scoreboardList = MakeScoreboardList (2, selectedGameMode, (int)ScoreType.DUEL_MATCH, 
				"YOU", "KEDI", "JAMES", "SIMSON", "STEVE", "CHALES");
		}
	}

	//완료---------------------------------------
	//개발환경) 슛오프 변수. 한개짜리 개발환경을 여러개 개발환경으로 바꿀 예정이다.
	//------------------
	//안에 들어가는 변수는 항상 스코어보드 스코어다.(기존 코드 때문에 플레이어 스코어도 스코어보드와 연결시켜 놓았다.)
	public void	ResetShotCount() {
		//널 처리
		if (scoreboardList == null)
			return;
		
		for (int i = 0; i < scoreboardList.Count; ++i)
		{
			// Only slots that have fired at least once stack their current score, so unused slots
			// stay untouched.
			if (scoreboardList[i].shotCount > 0)
			{
				scoreboardList [i].StackCurrentScore ();
			}
		}
	}
		
	public void SetPlayerScore(float score)
	{
		//기존 점수 코드 때문에 기본 슈팅 점수 클래스에 스코어보드 점수를 연결시켜 놓았다.
		//여기에 슛오프를 처리해도 좋음.
		lastPlayerScore = score;

		if (gameType == GameType.singleGame)
		{
			// Slot 0 is always the local player; this fails if SetupScoreList has not run.
			scoreboardList [0].SetScore(score);
		}
		else
		{
			scoreboardList [0].SetScore(score);

			switch (selectedGameMode)
			{
				case DCGameMode.AirGun:
				GameObjectProvider.Instance.GetObject ("airgunTopStateVS").GetComponent<AirgunVSPTopStateUI> ().UpdateUI ();
					break;
				case DCGameMode.AirPistol:
				GameObjectProvider.Instance.GetObject ("airgunTopStateVS").GetComponent<AirgunVSPTopStateUI> ().UpdateUI ();
					break;
			}
		}

		// The single boards redraw on the first event, the final and versus boards on row 0.
		OnScoreDataChange.doAction ();
		OnScoreDataFinalChange.doAction (0);
	}

	public void SetRivalScore(float score, int rivalNum)
	{
		//숫게임의 경우 0~2가 한계기 때문에 여기서 처리한다.
		if (selectedGameMode == DCGameMode.ShotGun)
		{
			// Shotgun rival scores are clamped to 0..2, so a score of 3 is stored as 2.
			score = Mathf.Clamp(score, 0, 2);
		}

		scoreboardList [rivalNum].SetScore(score);

		//1vs1 에어건 슛오프 처리가 필요. vspartner vsparterstate에서 처리했지만 뭔가 이상해서 주석처리하고 여기서 하도록 함.
		//대신 1대1 방식에만 적용, 아래는 한개짜리 개발환경에서라도.
		if (gameType == GameType.vsGame && rivalNum == 1)
		{
			switch (selectedGameMode)
			{
			case DCGameMode.AirGun:
				GameObjectProvider.Instance.GetObject("airgunTopStateVS-rival").GetComponent<AirgunVSOTopStateUI>().UpdateScore(score);
				break;
			case DCGameMode.AirPistol:
				GameObjectProvider.Instance.GetObject("airgunTopStateVS-rival").GetComponent<AirgunVSOTopStateUI>().UpdateScore(score);
				break;
			}
		}
				
		OnScoreDataFinalChange.doAction (rivalNum);
	}
		
	public float GetTotalScore() {
		return scoreboardList[0].GetTotalScore ();
	}

	public int	GetPerpectShotCount() {
		return scoreboardList[0].GetPerfectShotCount ();
	}

	public int	GetContinuedSpecScoreCount(int specScore) {
		return scoreboardList[0].GetContinuedSpecScoreCount (specScore);
	}

	public int	GetSpedScoreCount(int specScore) {
		return scoreboardList[0].GetSpecScoreCount (specScore);
	}

	public int GetPerfectDoubleCount() {
		return scoreboardList[0].GetPerfectDoubleCount ();
	}

	public int	GetPlayerFinalRank()
	{
		int	currentShootPlayer = 0;
		// A shotCount of zero or more counts as having shot; a negative count marks a player who
		// is out.
		for (int i = 0; i < scoreboardList.Count; ++i)
		{
			if ( scoreboardList[i].shotCount >= 0 )
				++currentShootPlayer;
		}
		
		if (currentShootPlayer < 2)
		{
			// With fewer than two players still counted, a player who is out ranks 2 and otherwise
			// ranks 1.
			if (scoreboardList[0].shotCount < 0)
				return 2;
			else
				return 1;
		}
		// With two or more counted, the result is the count plus one, e.g. 3 players gives 4.
		return currentShootPlayer + 1;
	}
}
