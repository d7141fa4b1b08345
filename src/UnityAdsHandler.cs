/*
 * Rewarded ad handler: ShowRewardedAd reports success at once and IsReady always returns
 * true. Awake keeps only the first instance, and only once StartFlag.isStart is set. Initialize
 * just logs when no Android id is set.
 */
using UnityEngine;

public class UnityAdsHandler : MonoBehaviour {
    private const string rewarded_video_id = "rewardedVideo";

    public static UnityAdsHandler Instance;
    public string android_game_id;
    public string ios_game_id;
    System.Action<bool> rewardAction;
    void Awake () {
        if(Instance != null || !StartFlag.isStart) {
            Destroy(gameObject);
        }else{
            Instance = this;
        }
    }
	void Start () {
        Initialize();
    }

    void Initialize(){
        if(string.IsNullOrEmpty(android_game_id)){
            Debug.Log("No UnityAds ID!");
        }else{
        }
    }

    public void ShowRewardedAd(System.Action<bool> handler = null)
    {
        // The handler is called with true straight away, and a null handler does nothing.
        rewardAction = handler;

        if(rewardAction != null) {
            rewardAction(true);
        }
        
    }
	
    public bool IsReady(){
        return true;
    }
}
