/*
 * Runs a timed gauge for the bonus game that fills over duration seconds; each tap or full gauge
 * restarts it.
 */
using UnityEngine;

public class SimulationBonusUI : MonoBehaviour 
{
    public Transform gaugeImage;
    public float duration;

    float startTime;

	void OnEnable()
    {
        startTime = Time.time;
    }

    public void ButtonAct_FireScore(int scoreNum)
    {
        DataClass.Instance.gameData.SetPlayerScore( scoreNum );
        // A zero-score shot costs a heart.
        if (scoreNum == 0)
            DataClass.Instance.gameData.BonusGameHeart--;
        startTime = Time.time;

        SubGameControl.Instance.fsm.SendEvent("FIRE");
    }

    void Update()
    {
        float value = Mathf.InverseLerp(startTime, startTime + duration, Time.time);
        gaugeImage.localScale = new Vector3(value, 1f, 1f);

        // A full gauge costs a heart and restarts the timer; GAMEOVER is sent only here, when the
        // hearts reach exactly 0.
        if (value >= 1f)
        {   
            DataClass.Instance.gameData.BonusGameHeart--;
            if (DataClass.Instance.gameData.BonusGameHeart == 0)
                SubGameControl.Instance.fsm.SendEvent("GAMEOVER");

            startTime = Time.time;
        }
    }
}
