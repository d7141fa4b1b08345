/*
 * Counts down from maxTime each frame, showing whole seconds with smaller hundredths and draining
 * a fill image. At zero it restarts at maxTime and sends AIMSTART to the sub-game state machine;
 * AirGun and AirPistol also fire.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class TimeLimitUI : MonoBehaviour {
    public float maxTime;
    private float currentTime;
    public UICircle gauge;
    public Image gaugeFill;
    public Text timeText;
    public bool isReload;
    void OnEnable(){
        // isReload lets one re-enable keep the remaining time, and it is cleared so the next
        // enable resets.
        if(isReload){
            isReload = false;
            return;
        }
        currentTime = maxTime;
    }
    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
        if(currentTime > 0){
            currentTime -= Time.deltaTime;
            // This is computed before the restart, so on the expiring frame the gauge shows empty
            // while the text already shows maxTime.
            var fillAmount = currentTime / maxTime;
            if(currentTime <= 0){
                currentTime = maxTime;
                switch(DataClass.Instance.gameData.selectedGameMode){
                    case DCGameMode.AirGun :
                        SubGameControl.Instance.fsm.SendEvent("AIMSTART");
                        SubGameControl.Instance.GameFire();
                        break;
                    case DCGameMode.ShotGun :
                        SubGameControl.Instance.fsm.SendEvent("AIMSTART");
                        break;
                    case DCGameMode.AirPistol:
                        SubGameControl.Instance.fsm.SendEvent("AIMSTART");
                        SubGameControl.Instance.GameFire();
                        break;
                }
            }
            
            
            // The hundredths are truncated: 3.476 gives 47 and is shown as 3.47.
            int hundredths = (int)((currentTime - (int)currentTime)*100.0f);
            timeText.text = string.Format("{0}<size=22>.{1:00}</size>", (int)currentTime, hundredths);
            gaugeFill.fillAmount = fillAmount;
        }
	}
}
