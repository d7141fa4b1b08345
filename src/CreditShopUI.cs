/*
 * Tabbed shop window for bucks and coins, built on DCAnimateClose. Startup can open a tab by
 * currency name before the base startup runs. Bucks packs are bought through PurchaseHandler and
 * credited only in its success callback, and coins are traded for bucks. The free-ad reward
 * follows the same steps as CreditShop.
 */
using UnityEngine;
using UnityEngine.UI;
using HutongGames.PlayMaker;

public class CreditShopUI : DCAnimateClose {

	public DCTab btnTab;
	public DCTab creditTab;
	int currentTab;
	
	static System.Action<bool> videoAdResult;
	int addNum = 100;
	
	public Text freeAdBucksRewardText;
	public Text[] InappCost;

	public override void Startup(object arg) {
		if (arg != null) {
			// "bucks" picks tab 0 and "coin" tab 1. Any other string, or a non-string argument,
			// keeps the current tab but still reapplies it.
			string currencyType = arg as string;
			if(currencyType == "bucks") {
				currentTab = 0;
			} else if(currencyType == "coin") {
				currentTab = 1;
			}
			ButtonAct_Tab(currentTab);
		}
		base.Startup(arg);
	}

	void OnEnable() {
		if (freeAdBucksRewardText != null) {
			freeAdBucksRewardText.text = string.Format("+{0}", DCConst.freeAdBucksReward);
		}
		ButtonAct_Tab(currentTab);
		// The first six price labels are overwritten with a fixed text on every enable, so
		// InappCost needs at least six entries.
		for(int i = 0; i < 6; i ++) {
			InappCost[i].text = "看视频免费";
		}
	}
	
	public void ButtonAct_Tab(int tabNum) {
		currentTab = tabNum;
		btnTab.TabSelect(tabNum);
		creditTab.TabSelect(tabNum);
	}
	
	public void ButtonAct_GetBucks(int num) {
		PurchaseHandler.Instance.BuyItem(num, (id, success) => {
			if(success) {
				// Reset to 0 so an unknown pack index credits nothing; for example, pack 2 adds
				// 1000 bucks.
				addNum = 0;
				switch(num) {
					case 0:
						addNum = 10;
						break;
					case 1:
						addNum = 500;
						break;
					case 2:
						addNum = 1000;
						break;
					case 3:
						addNum = 2000;
						break;
					case 4:
						addNum = 5000;
						break;
					case 5:
						addNum = 10000;
						break;
				}
	
				DataClass.Instance.userData.AddCost(DCCostType.bucks, addNum);
				DataClass.Instance.SaveUserData();
				ToasterMessage.Instance.SetSimpleMessage(string.Format("{0} + {1}", Localization.Get("bucks"), addNum), string.Empty);
			}
		});
	}
	
	public void ButtonAct_GetCoins(int num) {
		int addNum = 100;
		int costNum = 10;
		// Pack table: 1 buck for 100 coins, 10 for 1000, 100 for 20000, 1000 for 100000. Other
		// indexes fall back to 10 bucks for 100 coins.
		switch (num) {
		case 0:
			costNum = 1;
			addNum = 100;
			break;
		case 1:
			costNum = 10;
			addNum = 1000;
			break;
		case 2:
			costNum = 100;
			addNum = 20000;
			break;
		case 3:
			costNum = 1000;
			addNum = 100000;
			break;
		}
		
		if (DataClass.Instance.userData.ConsumeCost(new DCCost(DCCostType.bucks, costNum))) {
			DataClass.Instance.userData.AddCost(DCCostType.coin, addNum);
			DataClass.Instance.SaveUserData();
			ToasterMessage.Instance.SetSimpleMessage(string.Format("{0} + {1}", Localization.Get("coin"), addNum), string.Empty);
		}
		else {
			ToasterMessage.Instance.SetSimpleMessage(Localization.Get("notEnoughBucks"), string.Empty);
		}
	}
	
	public void ButtonAct_GetFreeAdBucks() {
		FreeAdBucksTimerUI freeBucksTimer = FindObjectOfType<FreeAdBucksTimerUI>();
		if(freeBucksTimer == null) return;
		// Skipped when no FreeAdBucksTimerUI exists or its countdown is still running.
		if(freeBucksTimer.GetRemainTime() > 0) return;

		if (ADSController.IsVideoReady()) {
			ADSController.ShowVideo((success) => {
				if (success) {
					int rewardBucks = DCConst.freeAdBucksReward;
					DataClass.Instance.userData.AddCost(DCCostType.bucks, rewardBucks);
					ToasterMessage.Instance.SetSimpleMessage(string.Format("{0} + {1}", Localization.Get("bucks"), rewardBucks), string.Empty);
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
	
	public void ButtonAct_GotoTapjoy() {
	}
}
