/*
 * Shop buttons for currency. Bucks packs add a fixed amount by index, coin packs trade bucks for
 * coins when ConsumeCost succeeds, and the free-ad button grants DCConst.freeAdBucksReward after a
 * successful video and records when. Each successful change is saved with SaveUserData and
 * announced with a toaster message.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreditShop : MonoBehaviour {
	
	public Text freeAdBucksRewardText;
	
	static System.Action<bool> videoAdResult;
	/// <summary>
	/// Because addNum is a field, an index outside 0 to 5 reuses the previous call's amount, or 100
	/// before any call.
	/// </summary>
	int addNum = 100;
	void OnEnable() {
		if (freeAdBucksRewardText != null) {
			freeAdBucksRewardText.text = string.Format("+{0}", DCConst.freeAdBucksReward);
		}
	}
	
	public void ButtonAct_GetBucks(int num) {
		switch(num) {
			case 0:
				addNum = 200;
				break;
			case 1:
				addNum = 600;
				break;
			case 2:
				addNum = 1200;
				break;
			case 3:
				addNum = 2500;
				break;
			case 4:
				addNum = 5500;
				break;
			case 5:
				addNum = 13000;
				break;
		}
		
		DataClass.Instance.userData.AddCost(DCCostType.bucks, addNum);
		ToasterMessage.Instance.SetSimpleMessage(string.Format("{0} + {1}", Localization.Get("bucks"), addNum), string.Empty);
		DataClass.Instance.SaveUserData();
	}
	
	public void ButtonAct_GetCoins(int num) {
		int addNum = 100;
		// Indexes outside 0 to 2 keep the defaults: 100 coins for 10 bucks.
		int costNum = 10;
		switch (num) {
		case 0:
			costNum = 10;
			addNum = 1000;
			break;
		case 1:
			costNum = 50;
			addNum = 5000;
			break;
		case 2:
			costNum = 100;
			addNum = 10000;
			break;
		}
		
		if (DataClass.Instance.userData.ConsumeCost(new DCCost(DCCostType.bucks, costNum))) {
			DataClass.Instance.userData.AddCost(DCCostType.coin, addNum);
			ToasterMessage.Instance.SetSimpleMessage(string.Format("{0} + {1}", Localization.Get("coin"), addNum), string.Empty);
			DataClass.Instance.SaveUserData();
		}
		else {
			ToasterMessage.Instance.SetSimpleMessage(Localization.Get("notEnoughBucks"), string.Empty);
		}
	}
	
	public void ButtonAct_GetFreeAdBucks() {
		FreeAdBucksTimerUI freeBucksTimer = FindObjectOfType<FreeAdBucksTimerUI>();
		if(freeBucksTimer == null) return;
		// Nothing happens when no FreeAdBucksTimerUI is found or its timer still has time left.
		if(freeBucksTimer.GetRemainTime() > 0) return;
		
		if (ADSController.IsVideoReady()) {
			ADSController.ShowVideo((success) => {
				if (success) {
					int rewardBucks = DCConst.freeAdBucksReward;
					DataClass.Instance.userData.AddCost(DCCostType.bucks, rewardBucks);
					ToasterMessage.Instance.SetSimpleMessage(string.Format("{0} + {1}", Localization.Get("bucks"), rewardBucks), string.Empty);
					// The grant time is stored as an OLE Automation date number.
					DataClass.Instance.userData.LastFreeBucksTime = System.DateTime.Now.ToOADate();
					DataClass.Instance.SaveUserData();
				}
				else {
					ToasterMessage.Instance.SetSimpleMessage("没有广告.", string.Empty);
				}
			});
		}
		else {
			ToasterMessage.Instance.SetSimpleMessage("Not yet video.", string.Empty);
		}
	}
}
