/*
 * Simulates one airgun opponent in a head-to-head match, posting to scoreboard row 1 every 2 to 8
 * seconds. It stops after 6 shots, or after 2 in shoot-off mode. A floor drawn once at enable sets
 * how low its scores can go for the whole match.
 */
using UnityEngine;

public class SimulationAirgunVS : MonoBehaviour
{
    float[] rivalShotTime;
    float[] rivalScore;
    bool[] rivalShotComplete;

    /// <summary>
    /// Lowest possible rival score for this match, drawn between 7 and 9.
    /// </summary>
    float nomalScore;

	void OnEnable()
    {
        if (DataClass.Instance == null || !StartFlag.isStart)
            return;

        rivalShotTime = new float[1];
        rivalScore = new float[1];
        rivalShotComplete = new bool[1];

        nomalScore = Random.Range(7f, 9f);

        for (int i = 0; i < rivalShotTime.Length; i++)
            SetupRival(i);
    }

    void SetupRival(int rivalNum)
    {
        GameData gameData = DataClass.Instance.gameData;
        // Shoot-off mode ends the rival at 2 shots and normal mode at 6; a negative count ends it
        // in either mode.
        if ((gameData.IsShootOffMode && gameData.scoreboardList[rivalNum + 1].shotCount >= 2) ||
            (!gameData.IsShootOffMode && gameData.scoreboardList[rivalNum + 1].shotCount >= 6) ||
            gameData.scoreboardList[rivalNum + 1].shotCount < 0)
        {
            rivalShotComplete[rivalNum] = true;
            return;
        }

        rivalShotTime[rivalNum] = Time.time + Random.Range(2f, 8f);

        // Rounds through a one-decimal string: with a floor of 7.5, a draw of 9.46 formats to
        // "9.5" and parses back as 9.5. Both the format and the parse use the current culture.
        rivalScore[rivalNum] = float.Parse(string.Format("{0:0.0}", Random.Range(nomalScore, 10.9f)));
    }

    void UpdateRival(int rivalNum)
    {
        if (rivalShotComplete[rivalNum])
            return;

        if (Time.time > rivalShotTime[rivalNum])
        {
            DCUtility.soundPopVolume("airgunShot", Random.Range(0.5f, 0.7f));
            DataClass.Instance.gameData.SetRivalScore(rivalScore[rivalNum], rivalNum + 1);

            SetupRival(rivalNum);
        }
    }

    void Update()
    {
        if (rivalShotTime == null)
            return;

        for (int i = 0; i < rivalShotTime.Length; i++)
            UpdateRival(i);
    }
}
