/*
 * Keeps a set number of bonus targets up at once. On enable it picks the hunting or normal set of
 * children by game mode and binds them into targetBonus. While play is on, Update checks at
 * intervals taken from checkIntervalCurve and pops one randomly chosen hidden target whenever
 * fewer than activeTargetSize are out. TargetStart and TargetStop switch this checking on and off.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TargetBonusClusterControl : MonoBehaviour {
    public Transform normalTargetTab;
    public Transform huntingTargetTab;
    public static TargetBonusClusterControl Instance;

    public TargetBonusControl[] targetBonus;
    private List<TargetBonusControl> hideTargetList;
    private float updateInterval = 1.0f;
    private float nextUpdateTime = 0.0f;
    private bool isPlay = false;
	public int activeTargetSize = 3;

	public AnimationCurve checkIntervalCurve;
	
	private float startTime;

    void Awake() {
        TargetBonusClusterControl.Instance = this;
        this.hideTargetList = new List<TargetBonusControl>();
    }

	void OnEnable() {
		startTime = Time.time;

		this.nextUpdateTime = Time.time + this.checkIntervalCurve.Evaluate(0);

        // ShotGun mode uses the hunting children. Each tab must have at least targetBonus.Length
        // children, and the first ones are rebound here.
        Transform activeTargetTab, inactiveTargetTab;
        if (DataClass.Instance.gameData.selectedGameMode == DCGameMode.ShotGun) {
            activeTargetTab = huntingTargetTab;
            inactiveTargetTab = normalTargetTab;
        }
        else {
            activeTargetTab = normalTargetTab;
            inactiveTargetTab = huntingTargetTab;
        }

        for (int i = 0; i < targetBonus.Length; i++) {
            activeTargetTab.GetChild(i).gameObject.SetActive(true);
            inactiveTargetTab.GetChild(i).gameObject.SetActive(false);
            targetBonus[i] = activeTargetTab.GetChild(i).GetComponent<TargetBonusControl>();
        }
    }
    
    public void TargetStart()
    {
        this.isPlay = true;

		// The interval curve is read at the seconds since OnEnable, so the spacing between checks
		// can change as the round goes on.
		nextUpdateTime = Time.time + this.checkIntervalCurve.Evaluate(Time.time - startTime);
    }

    public void TargetStop()
    {
        this.isPlay = false;
    }

    private void PopTarget(int num)
    {
        // A target in any state but Hide counts as active, so only hidden ones are candidates;
        // with none hidden, nothing is popped.
        hideTargetList.Clear();
        for (int i = 0; i < targetBonus.Length; i++)
        {
            if (!targetBonus[i].IsActiveTarget())
            {
                hideTargetList.Add(targetBonus[i]);
            }
        }

        System.Random rand = new System.Random();
        // Shuffles by random sort keys, then sends START to the first num entries.
        hideTargetList = hideTargetList.OrderBy(item => rand.Next()).ToList();
        
        for (int i = 0; i < hideTargetList.Count; i++)
        {
            if (i < num)
            {
                hideTargetList[i].fsm.SendEvent("START");
            }
        }
    }
    
    private int GetActiveSize()
    {
        int activeSize = 0;
        for (int i = 0; i < targetBonus.Length; i++)
        {
            if (targetBonus[i].IsActiveTarget())
            {
                activeSize++;
            }
        }
        return activeSize;
    }

    void Update()
    {
        if (this.isPlay)
        {
            if (Time.time > this.nextUpdateTime)
            {
                this.nextUpdateTime = Time.time + this.checkIntervalCurve.Evaluate(Time.time - startTime);
                int activeSize = this.GetActiveSize();

                // At most one target is popped per check: with 3 wanted and 1 up, refilling takes
                // two checks.
                if (activeSize < this.activeTargetSize)
                {
                    this.PopTarget(1);
                }
            }
        }
    }
}
