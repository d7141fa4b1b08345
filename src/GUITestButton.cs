/*
 * Debug panel drawn with immediate-mode GUI. It has a message label and a column of buttons that
 * drive MusicManager playback and volume, check and show a UnityAdsHandler rewarded ad, and
 * request or show AdmobHandler interstitial and reward-video ads. Unity Ads results are written to
 * message, which the label shows on later GUI passes.
 */
using UnityEngine;

public class GUITestButton : MonoBehaviour {

	string message;
	Rect rect = new Rect ();

    public AudioClip sound;

    string VSname;
    string roomName;

    float totalScore;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI()

	{
		// GUI.skin.label is shared, so this font size applies to every GUI label drawn with the
		// skin.
		GUI.skin.label.fontSize = 30;

        rect.x = 35;
        // Each control is 30% of the screen width and one fifteenth of its height, e.g. on a
        // 1500-pixel-high screen the rows are 100 high at y = 150, 260, 370 and so on.
        rect.y = (Screen.height) / 10;
        rect.width = Screen.width * 0.3f;
        rect.height = Screen.height * 0.1f*2/3;
        GUI.Label(rect, message);

        // Each button first moves rect down one row plus a 10-pixel gap, so the order in code is
        // the order on screen.
        rect.y = rect.y + rect.height + 10;
        if (GUI.Button(rect, "Play music"))
        {
            MusicManager.play(sound, 0f, 0f);
;        }

        rect.y = rect.y + rect.height + 10;
        if (GUI.Button(rect, "Play music 0"))
        {
            MusicManager.setVolume(0f, 0f);
            ;
        }

        rect.y = rect.y + rect.height + 10;
        if (GUI.Button(rect, "Play music 1"))
        {
            MusicManager.setVolume(1f, 0f);
            ;
        }

        rect.y = rect.y + rect.height + 10;
        if (GUI.Button(rect, "unity is ready?"))
        {
            message = "is Ready ? " + UnityAdsHandler.Instance.IsReady();

        }

        rect.y = rect.y + rect.height + 10;
        if (GUI.Button(rect, "show unityads"))
        {
            message = "show unityads";
            // message changes again when the ad callback reports its result.
            UnityAdsHandler.Instance.ShowRewardedAd((bool success) => {
                message = "show unity :" + success;
            });
        }

        rect.y = rect.y + rect.height + 10;
        if (GUI.Button(rect, "RequestInterstitial"))
        {
            AdmobHandler.Instance.RequestInterstitial();
        }

        rect.y = rect.y + rect.height + 10;
        if (GUI.Button(rect, "ShowInterstitial"))
        {
            AdmobHandler.Instance.ShowInterstitial();
        }

        rect.y = rect.y + rect.height + 10;
        if (GUI.Button(rect, "RequestRewardVideo"))
        {
            AdmobHandler.Instance.RequestRewardVideo();
        }

        rect.y = rect.y + rect.height + 10;
        if (GUI.Button(rect, "ShowRewardVideo"))
        {
            AdmobHandler.Instance.ShowRewardVideo();
        }


    }

    void VSPlayerChange(string name)
    {
        Debug.Log("VSPlayerChange : " + name); 
        VSname = "vs plyaer : " + name;
        // Unsubscribes itself, so it handles only the first change after it has been added.
        FirebaseDBManager.Instance.OnVSPlayerChange.OnAction -= VSPlayerChange;
    }
}
