using UnityEngine;

public class GameControl : MonoBehaviour
{
	public static GameControl Instance;

	public DCAction OnLevelLoadEnd;

	[HideInNormalInspector]
	public bool exitMenuIsPop = false;

	[HideInNormalInspector]
	public int screenWidth;

	[HideInNormalInspector]
	public int screenHeight;

	[HideInNormalInspector]
	public bool boostMenuIsPop = false;

	public bool isDCLogAvailable;

	public static int pauseDepth = 0;
	public static float backupTimeScale = 0.0f;

	public PlayMakerFSM fsm;

	bool exitWithMenu = false;

	void Awake()
	{
		exitMenuIsPop = false;

		// A second instance, or one created before the start flag is set, destroys itself so only
		// one instance stays alive.
		if (Instance != null || StartFlag.isStart == false)
		{
			Destroy(gameObject);
			return;
		}
			
		Instance = this;
		screenWidth = Screen.width;
		screenHeight = Screen.height;

		DCDebug.isLogAvailable = isDCLogAvailable;
	}

	void Start()
	{
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}
		
	void OnEnable()
	{
		UnityEngine.SceneManagement.SceneManager.sceneLoaded += OnLevelFinishedLoading;
	}

	void OnDisable()
	{
		UnityEngine.SceneManagement.SceneManager.sceneLoaded -= OnLevelFinishedLoading;
	}

	void OnLevelFinishedLoading(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode mode)
	{
		OnLevelLoadEnd.doAction();
	}

	// 게임 일시 정지 할 때 중첩 현상 방지
	public static void	PauseGame()
	{
		//멀티게임 일 때는 게임 일시정지 불가능
		//=====================================
		//단, 날샷게임일 경우는 허용한다.
		if (	(DataClass.Instance.gameData.gameType == GameData.GameType.vsGame)
			&&	(!DataClass.Instance.gameData.isRandomBattleMode) )
		{
			return;
		}
		//=====================================

		if (pauseDepth == 0) {
			// Only the outermost pause saves the time scale; a nested pause would otherwise save 0
			// and resume would restore a frozen game.
			backupTimeScale = Time.timeScale;
		}
		++pauseDepth;
		Time.timeScale = 0.0f;
	}

	// 게임 활성화 할 때 중첩 현상 방지
	public static void	ResumeGame()
	{
		// Every resume lowers the depth; clamping at zero keeps extra resumes from pushing it
		// negative, where a later pause would then fail to stop time.
		--pauseDepth;
		if (pauseDepth < 0) {
			pauseDepth = 0;
		}

		if (pauseDepth <= 0) {
			// Time restarts only when the outermost pause is undone; a saved scale of zero would
			// leave the game frozen, so it falls back to 1.
			Time.timeScale = backupTimeScale != 0.0f ? backupTimeScale : 1.0f;
		}
	}
		
	// 하위 UI / FSM 무관하게 시간을 강제로 원복시켜준다. (UI에서 무조건 이 스크립트로 정지와 활성화를 시키면 중첩현상 없이 사용 가능하다.)
	public static void ForcedResume()
	{
		// This skips pauseDepth entirely, so a later ResumeGame after nested pauses can still see
		// a positive depth and leave time at 1.
		Time.timeScale = 1.0f;
	}
		
	bool	BackEventProc(Transform uiAnchor)
	{
		int childCount = uiAnchor.childCount;

		// Children are scanned from last to first, so the most recently added active layer handles
		// the back key and the scan stops there.
		for (int i = childCount-1; i >= 0; --i)
		{
			Transform child = uiAnchor.GetChild(i);
			// UI모달 스크립트에서 무조건 종료 시킨다.
			if (child.tag == "UIDontBack" && child.gameObject.activeSelf)
			{
				child.gameObject.SendMessage("BackEvent", SendMessageOptions.DontRequireReceiver);
				return true;
			}
			// FSM사용한 UI.
			else if (child.tag == "UIBackable" && child.gameObject.activeSelf)
			{
				fsm.SendEvent("BACK");
				return true;
			}
			// 프리팹을 통해 나오는 오버랩 UI
			else if (child.tag == "UIOverlap" && child.gameObject.activeSelf)
			{
				//보험겸 커스텀 버튼 이벤트 동작
				child.SendMessage("ButtonActSelect", 1, SendMessageOptions.DontRequireReceiver);
				GameObjectProvider.Instance.QuitObject(child.gameObject);
				return true;
			}
			else if (child.tag == "UIInstance" && child.gameObject.activeSelf)
			{
				//보험겸 커스텀 버튼 이벤트 동작
				child.SendMessage("ButtonActSelect", 1, SendMessageOptions.DontRequireReceiver);
				GameObjectProvider.Instance.KillObject(child.gameObject);
				return true;
			}
			else if (child.tag == "UIBase" && child.gameObject.activeSelf)
			{
				// Reaching an active base layer means no overlay is open, so back opens the exit
				// dialog instead.
				PopAppExitDialogue();
				return true;
			}
		}
		return false;
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Back presses are ignored while a scene or loading page is active, and during live
			// versus play.
			if (Application.isLoadingLevel)
				return;

			if (DataClass.Instance.gameData.isLoadingPage)
				return;

			if (DataClass.Instance.gameData.isVSPlay && DataClass.Instance.gameData.gameType == GameData.GameType.vsGame)
				return;

			SDK.ShowAD(ADType.EscKey);
		}
	}
		
	public void	PopAppExitDialogue()
	{
		// This guard stops repeated back presses from stacking several exit dialogs in the title
		// scene.
		if (exitMenuIsPop) {
			return;
		}
		//프리팹을 직접 불러오면 게임 오브젝트가 이미 파괴되어서 넘겨지는 경우가 있다.
		//ex) 밖에서 게임 한번 하고 들어오면 그전 게임 오브젝트가 아직 파괴가 되질 않았다.
		//	  그렇다고 파괴를 기다리는 시간을 넣자니, 알파 여유시간을 통해 파괴하는 경우가 있어
		//	  쓸 수 없다.
		//장면이 타이틀이 아닐 경우에는 새로운 풀 매니저를 사용하지 않는다.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "title") {
			GameObjectProvider.Instance.StartupObject ("gamePause");
		} else {
			// The flag is set before the dialog exists and is cleared only in ExitDlgAction, so a
			// dialog closed any other way blocks later ones.
			exitMenuIsPop = true;

			DlgButtonUI pauseUI = PrefabProvider.Instance.InstancePrefab ("pause", Vector3.zero, Quaternion.identity, null, (GameObject)null).GetComponent<DlgButtonUI> ();
			pauseUI.Init (ExitDlgAction);
		}
	}

	void	ExitDlgAction(int selectNum)
	{
		exitMenuIsPop = false;

		if (selectNum == 0) {
			// Progress is saved before the transition starts, so it is kept even if the quit
			// happens during the animation.
			DataClass.Instance.SaveUserData();

			GameObjectProvider.Instance.StartupObject ("transition");
			exitWithMenu = true;
			DCAnimation.AddWaitAnim (gameObject, 1, ()=> {
				Application.Quit();
			}, true, true);
		}
	}

	public void LoadGameBgScene(DCGameMode gameMode, int seasonNum)
	{
		Application.LoadLevelAdditive("bg-2");
	}
		
	public void CheckAndPopAttendanceGift()
	{
		if (DataClass.Instance.CheckDayPass ())
		{
			// The 10 bucks are added only here; saving is left to other calls.
			DataClass.Instance.userData.Bucks += DCConst.attendanceGiftBucks;

			DCResourceProvider.InstancePrefab ("attendanceGift", null, (GameObject)null);
		}
	}

	// 배너 광고 보여주거나 숨기게 한다.
	public void ShowBannerAd()
	{
		AdmobHandler.Instance.ShowBanner();
	}

	public void HideBannerAd()
	{
		AdmobHandler.Instance.HideBanner();
	}
		
	public void EndGameShowAds()
	{
		AdmobHandler.Instance.ShowInterstitial();
	}

	public void RequestEndGameAds()
	{
		AdmobHandler.Instance.RequestInterstitial();
	}
}
