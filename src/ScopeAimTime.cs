/*
 * Runs the aiming time gauge. StartAim sets the time budget and starts a countdown that Update
 * drains each frame while redrawing the gauge. StopAim cancels the countdown quietly, while
 * running out calls TimeOver, which switches the info tab and fires the shot through
 * SubGameControl. The target tracking object is shown one second after aiming starts.
 */
using System.Collections;
using UnityEngine;

public class ScopeAimTime : MonoBehaviour
{
	public CircleGauge gauge;
	public GameObject targetTrackingObj;
	public Transform fullGaugePin;
	public CircleGauge fullGaugeBack;
	public DCTabSelect infoTab;
	float gaugeTime;
	float gaugeFullTime;
	bool isAim = false;

	void OnEnable ()
	{
		if (targetTrackingObj)
		{
			targetTrackingObj.SetActive (isAim);
		}
		infoTab.TabSelect (0);
	}

	void Update ()
	{
		if (isAim)
		{
			gaugeTime -= Time.deltaTime;
			if (gaugeTime <= 0)
			{
				TimeOver ();
			}

			// The fill is the remaining share of a quarter circle per five seconds of full time,
			// and the colour amount rises from 0 to 1 as time runs out.
			float remainRatio = gaugeTime / gaugeFullTime;
			gauge.fillAmt = remainRatio * (gaugeFullTime / 5f) * 0.25f;
			gauge.colorAmt = 1f - remainRatio;
		}
	}

	public void StartAim ()
	{
		infoTab.TabSelect (0);
		float itemScale = 1f;
		if (GunControl.Instance.gameStyle == DCGameStyle.AirPistol)
		{
			itemScale += DataClass.Instance.userData.GetEquippedItemOptionOf (ItemOption.OptionType.TimeScale2);
		}
		else
		{
			itemScale += DataClass.Instance.userData.GetEquippedItemOptionOf (ItemOption.OptionType.TimeScale);
		}

		int boostLevel = DataClass.Instance.gameData.GetBoostLevel ("slow");
		float boostScale = 1f;
		if (boostLevel > 0)
		{
			BoostStatic boost = BoostStatic.dict["slow"];
			// Boost values are percentages for level 1 upward, so a value of 20 gives a scale of
			// 1.2; Mathf.Max keeps the index at 0 or above.
			boostScale = (100 + boost.boostValue[Mathf.Max (0, boostLevel - 1)]) * 0.01f;
		}
		gaugeTime = DCConst.defaultAirgunTime * itemScale * boostScale;
		gaugeFullTime = gaugeTime;

		// Five seconds of full time fill a quarter circle and turn the pin 90 degrees; 10 seconds
		// give a fill of 0.5 and a pin at -180.
		gauge.fillAmt = gaugeFullTime / 5 * 0.25f;
		if (fullGaugeBack != null)
		{
			fullGaugeBack.fillAmt = gauge.fillAmt;
		}
		fullGaugePin.localEulerAngles = new Vector3 (0, 0, gaugeFullTime / 5 * -90);

		isAim = true;
		StartCoroutine (DelayOnTarget ());
	}

	public void StopAim ()
	{
		StopAllCoroutines ();
		isAim = false;
		if (targetTrackingObj)
		{
			targetTrackingObj.SetActive (isAim);
		}
	}

	public void TimeOver ()
	{
		infoTab.TabSelect (1);
		StopAllCoroutines ();
		gaugeTime = 0;
		isAim = false;
		if (targetTrackingObj)
		{
			targetTrackingObj.SetActive (isAim);
		}

		SubGameControl.Instance.GameFire ();
	}
	/// <summary>
	/// Shows the tracking object only if aiming still holds; StopAim and TimeOver stop this
	/// coroutine first.
	/// </summary>
	IEnumerator DelayOnTarget ()
	{
		yield return new WaitForSeconds (1f);
		if (targetTrackingObj)
		{
			targetTrackingObj.SetActive (isAim);
		}

		yield break;
	}
}
