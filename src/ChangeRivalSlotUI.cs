/*
 * One reward slot in the rival-change list. It shows the slot's match reward doubled, and picks a
 * tab by comparing its index with the user's MaxVsReward. It refreshes whenever that value
 * changes. Select passes the index to ChangeRivalUI, while Unlock opens a cost dialogue that can
 * raise MaxVsReward to this index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeRivalSlotUI : MonoBehaviour {

	public ChangeRivalUI activator;
	public int vsRewardIndex;
	
	public Text rewardText;
	public DCTab rewardTab;
	
	void OnEnable() {
		// Nothing is refreshed or subscribed before DataClass exists and the start flag is set.
		// OnDisable uses the same check, so it only unsubscribes what was subscribed.
		if (DataClass.Instance == null || StartFlag.isStart == false)
			return;
		UpdateUI();
		DataClass.Instance.userData.OnMaxVsReward.OnAction += OnMaxVsReward;
	}
	
	void OnDisable() {
		if (DataClass.Instance == null || StartFlag.isStart == false)
			return;
		DataClass.Instance.userData.OnMaxVsReward.OnAction -= OnMaxVsReward;
	}
	
	void OnMaxVsReward(int num) {
		UpdateUI();
	}
	
	void UpdateUI() {
		int currentMaxReward = DataClass.Instance.userData.MaxVsReward;
		rewardText.text = (AppData.Instance.matchRewardCost[vsRewardIndex].amount * 2).ToString("N0");
		
		// Tab 0 is for unlocked indexes, tab 1 for the single next index, and tab 2 for any
		// beyond. For example, with MaxVsReward 2, index 3 shows tab 1 and index 5 shows tab 2.
		if (vsRewardIndex <= currentMaxReward) {
			rewardTab.TabSelect(0);
		}
		else if (vsRewardIndex == currentMaxReward + 1) {
			rewardTab.TabSelect(1);
		}
		else {
			rewardTab.TabSelect(2);
		}
	}
	
	public void ButtonAct_Select() {
		activator.ButtonAct_Select(vsRewardIndex);
	}
	
	public void ButtonAct_Unlock() {
		UserData userData = DataClass.Instance.userData;
		int currentMaxReward = userData.MaxVsReward;
		if (vsRewardIndex != currentMaxReward + 1)
			return;
		
		DialogueCost dialogue = PrefabProvider.Instance.InstancePrefab("dlgCost", null, "UIAnchorOver").GetComponent<DialogueCost>();
		dialogue.Init(string.Empty, 
		              SpriteProvider.Instance.GetSprite("icon-unlock"),
		              Localization.Get("unlockDlg"),
		              "yes",
		              "no",
		              AppData.Instance.vsRewardUnlockCost[vsRewardIndex],
		              ActionUnlock,
		              false);
	}
	
	void ActionUnlock(int selectNum) {
		// Only answer 0 goes on to spend the cost.
		if (selectNum != 0)
			return;
		
		UserData userData = DataClass.Instance.userData;
		int currentMaxReward = userData.MaxVsReward;
		if (vsRewardIndex != currentMaxReward + 1)
			return;
		
		if (userData.ConsumeCost(AppData.Instance.vsRewardUnlockCost[vsRewardIndex])) {
			userData.MaxVsReward = vsRewardIndex;
			DataClass.Instance.SaveUserData();
		}
		else {
			NotEnoughCredit.PopNotEnoughDlg(AppData.Instance.vsRewardUnlockCost[vsRewardIndex]);
		}	
	}
}
