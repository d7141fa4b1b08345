/*
 * Drives the loading screen: Awake sets the language and empties the gauge, and Update turns the
 * start button on once waitTime has passed since Start. Pressing the button selects another tab
 * and waits 0.2 seconds through DCAnimation. It then replaces the player data with a new
 * CharacterData and loads sceneName asynchronously while widening the gauge.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class LoadSceneUI : MonoBehaviour {

	public string		sceneName;
	public GameObject	gaugeObj;

	public DCTab	interect;
	private float	startTime;
	public float	waitTime = 1.0f;
	
	private bool	isStart;

	#region UNITY_STANDARD_METHOD
	void Awake () {
		string langCode = SettingData.GetLanCodeAtAppStart();	// 한글 깨짐 방지용 Dlg Font때문에 어쩔수 없이...(UITools::FontToggle)
		Localization.language = langCode;

		gaugeObj.transform.localScale = new Vector3(0, 1, 1);
		interect.TabSelect(-1);
	}

	void Start() {
		startTime = Time.time;
		isStart = true;
	}

	private void TurnOnBtn()	{
		interect.TabSelect(0);
	}
	#endregion

	#region USER_DEFIND_METHOD
	// Load 화면 최종.
	public IEnumerator StartLoad(string strSceneName) {
		yield return new WaitForSeconds(0.1f);
		
		AsyncOperation async = Application.LoadLevelAsync(strSceneName);
		
		while (!async.isDone) {
			// Gauge width is load progress times 0.8, so progress 0.5 gives an x scale of 0.4, and
			// the loop never scales it past 0.8.
			gaugeObj.transform.localScale = new Vector3(async.progress * 0.8f, 1, 1);
			yield return true;
		}
	}

	public void ButtonAct_Start()
	{
		interect.TabSelect(1);
		DCAnimation.AddWaitAnim(gameObject, 0.2f, ExecuteStart, true);
	}
	
	private void ExecuteStart()
	{
		SignToSocialInLoading();
	}

	// 문제없는 프로그램이라 가정할때(미리 로긴 되어있을 경우, 로긴하지 않을 경우
	public void SignToSocialInLoading()
	{
		if (SettingData.Instance != null && SettingData.Instance.socialLogin != (int)SettingData.SocialLogin.None)
		{
			FakeUserData();
			StartCoroutine(StartLoad(sceneName));
		}else
		{
			// 예전 버버전 계정와의 호환을 위해(처음)
			FakeUserData();
			StartCoroutine(StartLoad(sceneName));
		}
	}
	
	private void FakeUserData() {
		GameData gameData = DataClass.Instance.gameData;
		gameData.playerData = new CharacterData(false, false);
	}

	private void LoginReceiveInLoading(bool isLogin) {
		StartCoroutine(StartLoad(sceneName));
	}
	#endregion

	// 시작 버튼이 1초후에 나타난다.
	void Update() {
		// Example: with Start at 2.0 s and waitTime 1.0, the first frame after 3.0 s turns the
		// button on, and clearing isStart keeps that from happening again.
		if (isStart && Time.time > startTime + waitTime) {
			isStart = false;
			TurnOnBtn();
		}
	}
}
