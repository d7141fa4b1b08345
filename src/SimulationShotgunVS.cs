/*
 * Simulates one shotgun opponent in a head-to-head match, posting 0, 1 or 2 to scoreboard row 1
 * every 1 to 2 seconds. It stops after 6 shots, or after 2 in shoot-off mode. Two thresholds drawn
 * at enable fix the odds for the whole match.
 */
using UnityEngine;

public class SimulationShotgunVS : MonoBehaviour
{
    float[] rivalShotTime;
    int[] rivalScore;
    bool[] rivalShotComplete;

    int highScore;
    int score;

	void OnEnable()
    {
        if (DataClass.Instance == null || !StartFlag.isStart)
            return;

        rivalShotTime = new float[1];
        rivalScore = new int[1];
        rivalShotComplete = new bool[1];

        // The integer Range excludes the top value, so highScore falls between 85 and 94 and score
        // between 35 and 59.
        highScore = Random.Range(85, 95);
        score = Random.Range(35, 60);

        for (int i = 0; i < rivalShotTime.Length; i++)
            SetupRival(i);
    }

    void SetupRival(int rivalNum)
    {
        GameData gameData = DataClass.Instance.gameData;
        if ((!gameData.IsShootOffMode && gameData.scoreboardList[rivalNum + 1].shotCount >= 6) ||
            (gameData.IsShootOffMode && gameData.scoreboardList[rivalNum + 1].shotCount >= 2) ||
            gameData.scoreboardList[rivalNum + 1].shotCount < 0)
        {
            rivalShotComplete[rivalNum] = true;
            return;
        }

        rivalShotTime[rivalNum] = Time.time + Random.Range(1f, 2f);

        rivalScore[rivalNum] = GetRandomScore();
    }

    int GetRandomScore()
    {
        // With highScore 90 and score 50, draws 91 to 99 give 2, draws 51 to 90 give 1, and draws
        // 0 to 50 give 0.
        int randomValue = Random.Range(0, 100);
        if (randomValue > highScore)
            return 2;
        if (randomValue > score)
            return 1;
        return 0;
    }

    void UpdateRival(int rivalNum)
    {
        if (rivalShotComplete[rivalNum])
            return;

        if (Time.time > rivalShotTime[rivalNum])
        {
            // Each shot plays at a random volume between 0.5 and 0.7.
            DCUtility.soundPopVolume("skeetShot", Random.Range(0.5f, 0.7f));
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
