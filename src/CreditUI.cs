/*
 * Keeps the bucks and coin counters in step with user data by subscribing to its change events
 * while enabled and pushing current values at once. UpdateUI forces a refresh.
 */
using UnityEngine;

public class CreditUI : MonoBehaviour {
	
	public DCNumberCounting bucksNum;
	public DCNumberCounting coinNum;
	
	void OnEnable() {
		// Nothing is subscribed before startup, so OnDisable skips unsubscribing under the same
		// check.
		if (StartFlag.isStart == false)
			return;
		DataClass.Instance.userData.OnBucksChange.OnAction += UpdateBucks;
		DataClass.Instance.userData.OnCoinChange.OnAction += UpdateCoin;
		UpdateBucks(DataClass.Instance.userData.Bucks);
		UpdateCoin(DataClass.Instance.userData.Coin);
	}
	
	void OnDisable() {
		if (StartFlag.isStart == false)
			return;
		DataClass.Instance.userData.OnBucksChange.OnAction -= UpdateBucks;
		DataClass.Instance.userData.OnCoinChange.OnAction -= UpdateCoin;
	}
	
	public void UpdateUI() {
		UpdateBucks(DataClass.Instance.userData.Bucks);
		UpdateCoin(DataClass.Instance.userData.Coin);
	}
	
	void UpdateBucks(int num) {
		if (bucksNum != null)
			bucksNum.Val = num;
	}
	void UpdateCoin(int num) {
		if (coinNum != null)
			coinNum.Val = num;
	}
}
