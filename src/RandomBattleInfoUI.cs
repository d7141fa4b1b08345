/*
 * Shows the random-battle reward and cost, and starts a random battle either by paying that cost
 * or by watching a video ad. Both buttons do nothing when there is no RandomBattleTimerUI in the
 * scene or while it reports time left. Starting a battle flags the game data, builds the battle
 * data, sends RANDOM_BATTLE to GameControl's FSM and removes this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomBattleInfoUI : MonoBehaviour {
	public Text matchRewardText;
	public DCCostControl costControl;
	GameObject myObject;
	
	void OnEnable () {
		if(DataClass.Instance == null || !StartFlag.isStart){
			return;
		}
		// The panel's own GameObject is cached so the button handlers can hand it to
		// GameObjectProvider for removal.
		myObject = gameObject;
		UpdateUI();
	}
	
	void UpdateUI(){
		matchRewardText.text = string.Format("x{0}", AppData.Instance.randomBattleMatchReward.amount);
		costControl.Cost = AppData.Instance.randomBattleCost;
	}
	
	public void ButtonAct_CoinPlay(){
		
		RandomBattleTimerUI timerUI = FindObjectOfType<RandomBattleTimerUI>();
		
		if(timerUI == null){
			return;
		}
		if( timerUI.GetRemainTime() > 0){
			return;
		}
		
		UserData userData = DataClass.Instance.userData;
		// The spend is saved before the battle starts. If the cost can't be paid, a not-enough
		// dialog opens and the panel closes.
		if(userData.ConsumeCost(AppData.Instance.randomBattleCost))
		{
			DataClass.Instance.SaveUserData();
			StartRandomBattle();
		}else{
			NotEnoughCredit.PopNotEnoughDlg(AppData.Instance.randomBattleCost);
			GameObjectProvider.Instance.KillObject(myObject);
		}
	}
	
	public void ButtonAct_Play(){
	
		RandomBattleTimerUI timerUI = FindObjectOfType<RandomBattleTimerUI>();
		
		if(timerUI == null){
			return;
		}
		if( timerUI.GetRemainTime() > 0){
			return;
		}
		
		if(ADSController.IsVideoReady())
		{
			ADSController.ShowVideo(
				delegate(bool success) {
					if(success)
					{
						StartRandomBattle();
					}	
					else
					{
						// A failed or unavailable video only shows a toaster message, and the
						// panel stays open.
						ToasterMessage.Instance.SetSimpleMessage("没有广告.", string.Empty);
					}
				}
				
			);
		}else
		{
			ToasterMessage.Instance.SetSimpleMessage("没有广告.", string.Empty);
		}
	}
	
	void StartRandomBattle(){
		DataClass.Instance.gameData.isRandomBattleMode = true;
		DataClass.Instance.MakeRandomBattleData();
		GameControl.Instance.fsm.SendEvent("RANDOM_BATTLE");
		GameObjectProvider.Instance.KillObject(myObject);
	}
}
