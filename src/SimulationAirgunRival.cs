/*
 * Simulates five airgun rivals in a round, where rival i writes to scoreboard row i + 1. Each
 * rival waits 2 to 3 seconds, posts a random score and schedules its next shot. It stops once its
 * row shows two shots or a negative count.
 */
using UnityEngine;

public class SimulationAirgunRival : MonoBehaviour
{
    float[] rivalShotTime;
    float[] rivalScore;
    bool[] rivalShotComplete;

    void OnEnable()
    {
        // Does nothing before the game has started or when DataClass has no instance.
        if (DataClass.Instance == null || !StartFlag.isStart)
            return;

        rivalShotTime = new float[5];
        rivalScore = new float[5];
        rivalShotComplete = new bool[5];

        for (int i = 0; i < rivalShotTime.Length; i++)
            SetupRival(i);
    }
    
    void SetupRival(int rivalNum)
    {
        GameData gameData = DataClass.Instance.gameData;
        // The row's shotCount is checked before every shot, so a posted score that brings it to 2
        // ends that rival.
        if (gameData.scoreboardList[rivalNum + 1].shotCount >= 2 || gameData.scoreboardList[rivalNum + 1].shotCount < 0 )
        {
            rivalShotComplete[rivalNum] = true;
            return;
        }

        rivalShotTime[rivalNum] = Time.time + Random.Range(2f, 3f);

        // Truncates to one decimal between 5.0 and 10.9; for example, 7.36 becomes 73.6, then 73,
        // then 7.3.
        rivalScore[rivalNum] = ((int)(Random.Range(5f, 11f) * 10f)) * 0.1f;
    }

    void UpdateRival(int rivalNum)
    {
        if (rivalShotComplete[rivalNum])
            return;

        if (Time.time > rivalShotTime[rivalNum])
        {
            DCUtility.soundPopVolume("airgunShot", Random.Range(0.1f, 0.7f));
            DataClass.Instance.gameData.SetRivalScore(rivalScore[rivalNum], rivalNum + 1);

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
