/*
 * Shows the countdown to the next free-bucks ad reward. UpdateTimer turns the user's last claim
 * time, stored as an OLE Automation date, into a realtimeSinceStartup deadline. UpdateMode shows
 * tab 0 with the timer while waiting and tab 1 when ready. While enabled it listens to
 * OnLastFreeBucksTimeChange, and Update refreshes the display every 0.2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System; 

public class FreeAdBucksTimerUI : MonoBehaviour
{
    public Text timerText;
    public Image timeGauge;

	float nextFreeBucksTime; 

    public DCTab timerTab;

    bool isAcitved;
    float nextUpdateTime;

	void OnEnable()
    {
		if(DataClass.Instance==null||!StartFlag.isStart)
		{
			return;
		}


		// Subscribes only after the startup checks. OnDisable repeats the same checks before
		// unsubscribing, so both sides are skipped together.
		DataClass.Instance.userData.OnLastFreeBucksTimeChange.OnAction += UpdateTimer;
		nextUpdateTime = Time.realtimeSinceStartup;
        UpdateTimer(DataClass.Instance.userData.LastFreeBucksTime);
    }

    

    void OnDisable()
    {
		if(DataClass.Instance==null||!StartFlag.isStart)
		{
			return;
		}

		DataClass.Instance.userData.OnLastFreeBucksTimeChange.OnAction -= UpdateTimer;
    }

    void UpdateTimer(double lastTime)
    {
        isAcitved = false;
        UserData ud = DataClass.Instance.userData;

        // The interval minus the minutes since the claim, converted to seconds and floored at 0.
        // For example, an interval of 30 with 28.5 minutes elapsed gives a deadline 90 seconds
        // from now.
        nextFreeBucksTime = Mathf.Max(0,(float)(DCConst.freeAdBucksIntervalMin-(DateTime.Now - DateTime.FromOADate(lastTime)).TotalMinutes)*60f) + Time.realtimeSinceStartup;

        if (nextFreeBucksTime <= Time.realtimeSinceStartup)
        {
            isAcitved = true;
        }  
        UpdateMode();
    }

    void UpdateMode()
    {
        if (isAcitved)
        {
            timerTab.TabSelect(1);
        }
        else
        {
            timerTab.TabSelect(0);
            timerText.text = DCUtility.GetTimeString(nextFreeBucksTime - Time.realtimeSinceStartup + 1, 0);
            // The gauge assumes a 120-second span, e.g. 90 seconds left gives 1 - 0.75 = 0.25.
            timeGauge.fillAmount = 1 - (nextFreeBucksTime - Time.realtimeSinceStartup)/120;
        } 
    }

	/// <summary>
	/// Seconds left until the reward is ready, or 0 once the deadline is reached.
	/// </summary>
	public float GetRemainTime()
	{
		return Mathf.Max (0, nextFreeBucksTime - Time.realtimeSinceStartup);
	}

    void Update()
    {
        if (Time.realtimeSinceStartup >= nextUpdateTime)
        {
            // Stepped from the previous tick rather than from now, so ticks keep a steady
            // 0.2-second rate.
            nextUpdateTime += 0.2f;
            if (isAcitved)
            {
                if (nextFreeBucksTime > Time.realtimeSinceStartup)
                {
                    isAcitved = false;
                    UpdateMode();
                }
            }
            else
            {
                if (nextFreeBucksTime <= Time.realtimeSinceStartup)
                {
                    isAcitved = true;;
                    UpdateMode();
                } 
                timerText.text = DCUtility.GetTimeString(nextFreeBucksTime - Time.realtimeSinceStartup+1, 0);
                timeGauge.fillAmount = 1 - (nextFreeBucksTime - Time.realtimeSinceStartup)/120;
            }
        }

    } 
}
