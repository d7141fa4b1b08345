/*
 * Plays the "failed" sound. For bucks or coin costs it also opens a dialogue with localized text,
 * the currency sprite, and buy and cancel buttons, and choosing buy opens the credit shop on that
 * currency. Other cost types get only the sound, and the DCCost overload forwards its type.
 */
using UnityEngine;

public static class NotEnoughCredit {
	static public void PopNotEnoughDlg(DCCostType costType) {
		DCUtility.soundPopAtOrigin("failed", false);

		if (costType == DCCostType.bucks) {
			Dialogue dialogue = PrefabProvider.Instance.InstancePrefab("dlg", null, "UIAnchorOver").GetComponent<Dialogue>();
			dialogue.Init(Localization.Get ("notEnoughBucks"), SpriteProvider.Instance.GetSprite("bucks"),
			              Localization.Get ("notEnoughBucks"), Localization.Get ("buy"), Localization.Get ("cancel"), 
			              delegate(int num) {
					// Only index 0, the buy button, opens the shop; any other choice does nothing
					// here.
					if (num == 0) {
						GameObjectProvider.Instance.StartupObject("creditShop", "bucks");
					}
				}
			);
		}

		if (costType == DCCostType.coin) {
			Dialogue dialogue = PrefabProvider.Instance.InstancePrefab("dlg", null, "UIAnchorOver").GetComponent<Dialogue>();
			dialogue.Init(Localization.Get ("notEnoughCoin"), SpriteProvider.Instance.GetSprite("coin"),
			              Localization.Get ("notEnoughCoin"), Localization.Get ("buy"), Localization.Get ("cancel"), 
			              delegate(int num) {
					if (num == 0) {
						GameObjectProvider.Instance.StartupObject("creditShop", "coin");
					}
				}
			);
		}
	}

	static public void PopNotEnoughDlg(DCCost cost) {
		PopNotEnoughDlg(cost.type);
	}
}
