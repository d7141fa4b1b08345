/*
 * Simulates five shotgun rivals, where rival i writes to scoreboard row i + 1. Each posts a hit or
 * a miss every 1 to 2 seconds until its row has 4 shots or a negative count.
 */
using UnityEngine;

public class SimulationShotgunRival : MonoBehaviour
{
    float[] rivalShotTime;
    int[] rivalScore;
    bool[] rivalShotComplete;

    void OnEnable()
    {
        if (DataClass.Instance == null || !StartFlag.isStart)
            return;

        rivalShotTime = new float[5];
        rivalScore = new int[5];
        rivalShotComplete = new bool[5];

        for (int i = 0; i < rivalShotTime.Length; i++)
            SetupRival(i);
    }

    void SetupRival(int rivalNum)
    {
        GameData gameData = DataClass.Instance.gameData;
        if (gameData.scoreboardList[rivalNum + 1].shotCount >= 4 ||
            gameData.scoreboardList[rivalNum + 1].shotCount < 0)
        {
            rivalShotComplete[rivalNum] = true;
            return;
        }

        rivalShotTime[rivalNum] = Time.time + Random.Range(1f, 2f);
        // The integer Random.Range excludes 10, so draws 0 to 3 out of 0 to 9 give a miss 40% of
        // the time and a hit of 1 otherwise.
        rivalScore[rivalNum] = Random.Range(0, 10) <= 3 ? 0 : 1;
    }

    void UpdateRival(int rivalNum)
    {
        if (rivalShotComplete[rivalNum])
            return;

        if (Time.time > rivalShotTime[rivalNum])
        {
            // Each shot plays at a random volume between 0.1 and 0.7.
            DCUtility.soundPopVolume("skeetShot", Random.Range(0.1f, 0.7f));
            DataClass.Instance.gameData.SetRivalScore(rivalScore[rivalNum], rivalNum+1);

            SetupRival(rivalNum);
        }
    }

    void Update()
    {
        if (rivalShotTime == null)
            return;

        for (int i = 0; i < 5; i++)
            UpdateRival(i);
    }
}
