/*
 * Shows a single shooter's shotgun progress while the object is enabled, redrawing on every
 * score-change event. One mark is shown per shot taken, coloured from the first scoreboard's raw
 * values. The total is printed against the target score of the most recent stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreboardShotgun : MonoBehaviour
{
    public GameObject[] scoreMark;
    public Text totalScoreText;
    public DCSelect currentShotSelect;

    void OnEnable()
    {
        // The guard skips both subscribing and drawing before the game has started or when
        // DataClass is missing.
        if( !StartFlag.isStart || DataClass.Instance == null )
            return;

        DataClass.Instance.gameData.OnScoreDataChange.OnAction += UpdateUI;
        UpdateUI();
    }

    void OnDisable()
    {
        if( !StartFlag.isStart || DataClass.Instance == null )
            return;

        DataClass.Instance.gameData.OnScoreDataChange.OnAction -= UpdateUI;
    }

    private void UpdateUI()
    {
        GameData gd = DataClass.Instance.gameData;

        float totalScore = gd.GetTotalScore();

        for( int i = 0; i < scoreMark.Length; i++ )
        {
            if( i < gd.currentShotCount )
            {
                scoreMark[i].gameObject.SetActive( true );

                // Marks read the raw value from scoreboardList[0]. They are shown up to the game
                // data's shot count, not the scoreboard's own shotCount.
                float curScore = gd.scoreboardList[ 0 ].scoreList[i];

                // A raw value of 0 or less is red, up to 1 is white, and above 1 is yellow, so a
                // raw 2 shows yellow.
                scoreMark[i].GetComponent<Image>().color = curScore <= 0 ? Color.red : curScore <= 1 ? Color.white : Color.yellow;
            }
            else
            {
                scoreMark[i].gameObject.SetActive( false );
            }
        }

        currentShotSelect.Select( gd.currentShotCount, false );
        totalScoreText.text = string.Format( "{0}<color=yellow><size=30>/{1}</size></color>", totalScore, gd.currentSeasonStatic.GetTargetScore( DataClass.Instance.userData.GetRecentStageNum() ) );
    }
}
