/*
 * Shows the final round for six shooters: a name, a total and four shot marks each. Each player's
 * row is redrawn on the per-player final-score event.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreboardShotgunFinal : MonoBehaviour
{
    //1人、4発分
    public GameObject[] shotCountObj;

    public Text[] nameText;
    public Text[] scoreText;

    void OnEnable()
    {
        if( DataClass.Instance == null || !StartFlag.isStart )
            return;

        DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction += UpdateUI;

        // Draws all six players, so scoreText and scoreboardList need at least six entries.
        for( int i = 0; i < 6; i++ )
        {
            UpdateUI( i );
        }

        for( int i = 0; i < nameText.Length; i++ )
        {
            nameText[i].text = DataClass.Instance.gameData.scoreboardList[i].playerName;
        }

        // Runs after the initial draw, so every mark is hidden when the board opens until the next
        // score event.
        ResetAllShotCount();
    }

    void OnDisable()
    {
        if( DataClass.Instance == null || !StartFlag.isStart )
            return;

        DataClass.Instance.gameData.OnScoreDataFinalChange.OnAction -= UpdateUI;
    }

    private void ResetAllShotCount()
    {
        for( int i = 0; i < shotCountObj.Length; i++ )
        {
            shotCountObj[i].SetActive( false );
        }
    }

    private void UpdateUI( int playerIndex )
    {
        GameData gd = DataClass.Instance.gameData;

        scoreText[playerIndex].text = gd.scoreboardList[ playerIndex ].GetTotalScore().ToString();
        // The total turns red only when the scoreboard's shotCount is negative.
        scoreText[playerIndex].color = gd.scoreboardList[ playerIndex ].shotCount < 0 ? Color.red : Color.white;

        for( int i = 0; i < 4; i++ )
        {
            // Marks are laid out four per player: player p, shot i is at index p*4+i, so player 2,
            // shot 1 is at 9. A mark is red for a converted score of 0 or less, yellow for a raw
            // perfect, and white otherwise.
            shotCountObj[i + playerIndex * 4].SetActive( i < gd.scoreboardList[playerIndex].shotCount );
            shotCountObj[i + playerIndex * 4].GetComponent<Image>().color = gd.scoreboardList[playerIndex].GetProperScore( i ) <= 0 ? Color.red : gd.scoreboardList[playerIndex].IsPerfectShot( i ) ? Color.yellow : Color.white;
        }
    }
}
