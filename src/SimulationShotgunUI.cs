/*
 * Times the player's two shotgun shots with two gauges that start startTime1 and startTime2
 * seconds after enable and fill over duration. Firing posts the chosen score. A gauge that fills
 * before its shot posts 0 for the player, and the second timeout also ends the clay round.
 */
using UnityEngine;

public class SimulationShotgunUI : MonoBehaviour {

    public Transform gauge1;
    public Transform gauge2;
    public float startTime1;
    public float startTime2;
    public float duration;

    float shot1StartTime;
    float shot2StartTime;
    int shotCount;

    bool ready;

    void OnEnable()
    {
        ready = false;
        shot1StartTime = Time.time + startTime1;
        shot2StartTime = Time.time + startTime2;
        shotCount = 0;

    }

    /// <summary>
    /// Each press counts as the next shot, so it also stops the timeout of the gauge it answers.
    /// </summary>
    public void ButtonAct_FireScore(int scoreNum)
    {
        DataClass.Instance.gameData.SetPlayerScore(scoreNum);
        shotCount++;

        SubGameControl.Instance.fsm.SendEvent("FIRE");
        SubGameControl.Instance.AnimationChar1st("shot");

    }

    void Update()
    {
        // CLAY_START is sent once, when the first gauge begins.
        if (!ready && Time.time > shot1StartTime)
        {
            ready = true;
            SubGameControl.Instance.fsm.SendEvent("CLAY_START");
        }
        
        // For example, with startTime1 1 and duration 2, enabled at time 10, gauge 1 stays 0 until
        // 11 and fills between 11 and 13.
        float value1 = Mathf.InverseLerp(shot1StartTime, shot1StartTime + duration, Time.time);
        float value2 = Mathf.InverseLerp(shot2StartTime, shot2StartTime + duration, Time.time);

        gauge1.localScale = new Vector3(value1, 1f, 1f);
        gauge2.localScale = new Vector3(value2, 1f, 1f);

        // shotCount guards each timeout, so a shot the player has already fired is not scored
        // again.
        if (value1 >= 1f && shotCount == 0)
        {
            DataClass.Instance.gameData.SetPlayerScore(0f);
            shotCount++;
            
            SubGameControl.Instance.fsm.SendEvent("FIRE");
        }
        if (value2 >= 1f && shotCount == 1)
        {
            DataClass.Instance.gameData.SetPlayerScore(0f);
            shotCount++;
            
            SubGameControl.Instance.fsm.SendEvent("FIRE");
            SubGameControl.Instance.fsm.SendEvent("CLAY_TIME_OVER");

        }
    }
}
