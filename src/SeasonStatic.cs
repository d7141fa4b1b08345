/*
 * Registers season data objects by GameObject name as they wake, then sorts them by name into one
 * list per game mode for lookup by season number. Each object registers in Awake and deactivates
 * itself in OnEnable, so it serves as inert configuration. MakeList must run after they have all
 * woken, and GetSeasonStatic reads only the lists that MakeList builds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// ReSharper disable once CheckNamespace
public class SeasonStatic : MonoBehaviour
{
    									public static List<SeasonStatic> list			= null;
	public static List<SeasonStatic> airgunList		= null;
	public static List<SeasonStatic> shotgunList	= null;
	public static List<SeasonStatic> airpistolList	= null;
    /// <summary>
    /// Filled by Awake; when two objects share a name, the first one registered is kept.
    /// </summary>
    public static Dictionary<string, SeasonStatic> dict;
    
	public DCGameMode gameMode;
    
    public GameObject playablePrefab;
    public string showcaseSpriteName;
    public string backgroundSceneName;
    
    public AnimationCurve targetScoreCurve;
    public int[] finalStarLimit;
    
    public DCCost[] finalRankReward;
    public DCCost firstGoldReward;
    public DCCost clearReward;
    public DCCost unlockCost;
    
    private void Awake()
    {
		if (StartFlag.isStart == false)
		{
			return;
		}
		
        if (dict == null)
        {
            dict = new Dictionary<string, SeasonStatic>();
        }
        if (!dict.ContainsKey(name))
        {
            dict.Add(name, this);
        }
    }

    private void OnEnable() 
	{
        // Awake has already run by now, so the object stays in dict while hidden.
        gameObject.SetActive(false);
    }
    
	public static void MakeList()
	{
        if (dict != null)
		{
	        // Keys are sorted with the default string comparer, so "Season10" sorts before
	        // "Season2".
	        list			= dict.OrderBy (kp => kp.Key).Select (kp => kp.Value).ToList ();
	        airgunList		= dict.OrderBy (pair => pair.Key).Where (pair => pair.Value.gameMode == DCGameMode.AirGun).Select (pair => pair.Value).ToList ();
	        shotgunList		= dict.OrderBy (pair => pair.Key).Where (pair => pair.Value.gameMode == DCGameMode.ShotGun).Select (pair => pair.Value).ToList ();
	        airpistolList	= dict.OrderBy (pair => pair.Key).Where (pair => pair.Value.gameMode == DCGameMode.AirPistol).Select (pair => pair.Value).ToList ();
		}
	}

    public static SeasonStatic GetSeasonStatic( DCGameMode gameMode, int seasonNum )
	{
		switch( gameMode )
		{
			// seasonNum is a zero-based index, so a value past the end of the list throws. Any
			// other game mode returns null.
			case DCGameMode.AirGun:		return airgunList [ seasonNum ];
			case DCGameMode.ShotGun:	return shotgunList[ seasonNum ];
			case DCGameMode.AirPistol:	return airpistolList[ seasonNum ];
		}
		return null;
	}
    
    public int GetTargetScore(int stageNum)
    {
		int lastDigit = stageNum % DCConst.matchSize;    
		// A stage whose remainder by matchSize is 3, or is 8 or more, has no target score.
		if( lastDigit == 3 || lastDigit >= 8 )	{	return 0;	}
		
        // For example, a curve value of 72.6 floors to 72 and clamps to 60, and -1.2 floors to -2
        // and clamps to 0.
        return Mathf.Clamp(Mathf.FloorToInt(targetScoreCurve.Evaluate(stageNum)), 0, 60);
    }
}
