/*
 * Updates the bonus-stage heart row and total score from game data events subscribed while
 * enabled; nothing is drawn on enable itself, only when an event fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreboardBonus : MonoBehaviour
{
    public GameObject[] lifeHeartObj;
    public Text totalScoreText;

    void OnEnable()
    {
        if (DataClass.Instance == null || !StartFlag.isStart)
        {
            return;
        }

        DataClass.Instance.gameData.OnBonusGameHeartChange.OnAction += UpdateHeart;
        DataClass.Instance.gameData.OnScoreDataChange.OnAction += UpdateTotalScore;
    }

    void OnDisable()
    {

        if (DataClass.Instance == null || !StartFlag.isStart)
        {
            return;
        }

        DataClass.Instance.gameData.OnBonusGameHeartChange.OnAction -= UpdateHeart;
        DataClass.Instance.gameData.OnScoreDataChange.OnAction -= UpdateTotalScore;
    }

    void UpdateHeart(int num)
    {
        for (int i = 0; i < lifeHeartObj.Length; i++)
        {
            // Heart i stays visible while the count is above i: with 2 left the first two hearts
            // show and the rest hide, and zero hides them all.
            lifeHeartObj[i].SetActive(num > i);
        }
    }

    void UpdateTotalScore()
    {
        totalScoreText.text = DataClass.Instance.gameData.GetTotalScore().ToString();
    }
}
