/*
 * Keeps one PurchaseHandler alive once the game has started. BuyItem plays an ad video through the
 * SDK and reports the item id to the caller's handler, with true when the ad succeeds and false
 * when it fails.
 */
using UnityEngine;
using System;


public class PurchaseHandler : MonoBehaviour {


	/// <summary>
	/// Public ids for six consumable currency packs.
	/// </summary>
	public static string kProductIDGold1 = "bucksConsumable1";
	public static string kProductIDGold2 = "bucksConsumable2";
	public static string kProductIDGold3 = "bucksConsumable3";
	public static string kProductIDGold4 = "bucksConsumable4";
	public static string kProductIDGold5 = "bucksConsumable5";
	public static string kProductIDGold6 = "bucksConsumable6";
	
	
	/// <summary>
	/// Store product names for the same six packs, paired with the ids above by their number.
	/// </summary>
	private static string kProductNameGooglePlayGold1 = "kr.co.lanvomex.shootingchamp.bucks01";
	private static string kProductNameGooglePlayGold2 = "kr.co.lanvomex.shootingchamp.bucks02";
	private static string kProductNameGooglePlayGold3 = "kr.co.lanvomex.shootingchamp.bucks03";
	private static string kProductNameGooglePlayGold4 = "kr.co.lanvomex.shootingchamp.bucks04";
	private static string kProductNameGooglePlayGold5 = "kr.co.lanvomex.shootingchamp.bucks05";
	private static string kProductNameGooglePlayGold6 = "kr.co.lanvomex.shootingchamp.bucks06";
	

	public static PurchaseHandler Instance;
	
	public string[] price;
	
	private System.Action<string, bool> purchaseAction;

	void Awake() { 	
		// A later copy, or any copy created before StartFlag.isStart is set, destroys itself.
		if(Instance != null || !StartFlag.isStart){
			Destroy(gameObject);
			return;
		}
		Instance = this;
	}
	
	void Start () {
	}

	public void InitializePurchasing(){
		
	}



	public void BuyItem(int id, System.Action<string, bool> handler = null) {
		SDK.GetInstence().ShowADVideo(()=>//Ads Success
        {
			// The handler is stored before it is invoked, so BuyProductID reports through the
			// handler of the most recent BuyItem call.
			purchaseAction = handler;
			if(purchaseAction != null){
				purchaseAction(id.ToString(), true);
			}
        }, () =>//Ads Fail
		{
			purchaseAction = handler;
			if(purchaseAction != null){
				purchaseAction(id.ToString(), false);
			}
		});
	}

    /// <summary>
    /// Reports success for a product id through the handler stored by BuyItem, so a handler must
    /// have been stored first.
    /// </summary>
    private void BuyProductID(string productId)
    {
		//현금구매 결제 성공시
		purchaseAction(productId, true);
		
    }

    public void RestorePurchases()
    {

    }

}
