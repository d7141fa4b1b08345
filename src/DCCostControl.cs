/*
 * UI widget that shows a DCCost or a DCDoubleCost in a Text and an optional currency icon, and
 * each property setter redraws as soon as it stores the value. Not-available shows a dash, free
 * shows no icon, and paid costs show the amount beside an icon whose sprite is named after the
 * cost type.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCCostControl : MonoBehaviour {

	public Image costType;
	public Text amountText;
	/// <summary>
	/// A value of 0 or less turns shortening off; amounts above the limit go through
	/// DCUtility.intToSimple.
	/// </summary>
	public int shortingLimit;
	public string prefixString;

	private DCCost cost;
	private DCDoubleCost costDouble;

	public DCCost Cost {
		get { return cost;}
		set {
			cost = value; 
			if (cost.type == DCCostType.notAvailable) {
				amountText.text = "-";
				if (costType != null) costType.gameObject.SetActive(false);
			} else if (cost.type == DCCostType.free) {
				// A free cost shows FREE only when it carries a positive amount; an amount of zero
				// leaves the text blank.
				if (cost.amount > 0) amountText.text = "FREE"; else amountText.text = string.Empty;
				if (costType != null) costType.gameObject.SetActive(false);
			} else {
				if (shortingLimit > 0 && cost.amount > shortingLimit) { 
					amountText.text = DCUtility.intToSimple(cost.amount, true);
				} else { 
					if (string.IsNullOrEmpty(prefixString)) amountText.text = cost.amount.ToString();
					else amountText.text = prefixString + cost.amount.ToString();
				}
				if (costType != null) {
					costType.gameObject.SetActive(true);
					// The sprite is looked up by the enum name, for example bucks or cash.
					costType.sprite = SpriteProvider.Instance.GetSprite(cost.type.ToString());
					if (!costType.preserveAspect) costType.SetNativeSize();
				}
			}
		}
	}
	
	public DCDoubleCost CostDouble {
		get { return costDouble;}
		set {
			costDouble = value; 
			if (costDouble.type == DCCostType.notAvailable) {
				amountText.text = "-";
				if (costType != null) costType.gameObject.SetActive(false);
			} else if (costDouble.type == DCCostType.free) {
				amountText.text = string.Empty;
				if (costType != null) costType.gameObject.SetActive(false);
			} else {
				if (shortingLimit > 0 && costDouble.Amount > shortingLimit) { 
					amountText.text = DCUtility.intToSimple(costDouble.Amount, true);
				} else { 
					amountText.text = prefixString + costDouble.Amount.SizedString();
				}
				if (costType != null) {
					costType.gameObject.SetActive(true);
					costType.sprite = SpriteProvider.Instance.GetSprite(costDouble.type.ToString());
					if (!costType.preserveAspect) costType.SetNativeSize();
				}
			}
		}
	}

}
