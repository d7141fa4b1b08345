/*
 * Flies one clay target. Start registers it in currentTargetObj under its id and fixes its speed
 * factors from season, equipped slow item and the slow and zoom boosts. Update moves it forward
 * and along a falling vertical arc. Dropping below y 0 clears its slot, sends CLAY_TIME_OVER and
 * destroys it, while a click breaks it with particles.
 */
using UnityEngine;

public class TargetClayMove : MonoBehaviour {

    public int id;

	public float speed;
    private float levSpeed;
	public float upSpeed;
	private float gravity;
    private float itemSpeed;
    private float boostSpeed;
	
	private Transform tf;

	public Transform breakPtc;

	void Start () {
        tf = GetComponent<Transform>();
        DataClass.Instance.gameData.currentTargetObj[id] = gameObject;
        // Replaces any inspector speed with a fresh roll on each spawn.
        speed = Random.Range(15.0f, 20.0f);

        this.itemSpeed = 1.0f - DataClass.Instance.userData.GetEquippedItemOptionOf(ItemOption.OptionType.slowScale);
        this.levSpeed = this.GetLevelSpeed();

        this.gravity = 0;

        int slowLevel = DataClass.Instance.gameData.GetBoostLevel("slow");
        this.boostSpeed = 1.0f;
        if (slowLevel > 0)
        {
            BoostStatic boost = BoostStatic.dict["slow"];
            // The slow boost cuts speed by its percentage: a table value of 20 gives 0.8.
            this.boostSpeed = (100 - boost.boostValue[Mathf.Max(0, slowLevel - 1)]) * 0.01f;
        }
        int zoomLevel = DataClass.Instance.gameData.GetBoostLevel("zoom");
        if (zoomLevel > 0)
        {
            BoostStatic boost = BoostStatic.dict["zoom"];
            // Zoom enlarges the anchor child by its percentage: a value of 20 gives 1.2.
            float val = (100 + boost.boostValue[Mathf.Max(0, zoomLevel - 1)]) * 0.01f;
            this.transform.Find("anchor").localScale = Vector3.one * val;
        }
        else
        {
            this.transform.Find("anchor").localScale = Vector3.one;
        }
	}
	
	
	void Update () {
        // Every motion term, including gravity in GravityCalc, uses the same product of level,
        // item and boost factors, so those factors slow the whole flight evenly.
        tf.Translate(Vector3.forward * this.speed * Time.deltaTime * itemSpeed * levSpeed * boostSpeed);
		tf.Translate(Vector3.up * (upSpeed + GravityCalc()) * Time.deltaTime * itemSpeed * levSpeed * boostSpeed);

		if (tf.position.y < 0)
        {
            DataClass.Instance.gameData.currentTargetObj[id] = null;

            // In clayShooting2, time-over waits until both clay slots are empty.
            if(SubGameControl.Instance.fsm.ActiveStateName.Equals("clayShooting2"))
            {
                if (DataClass.Instance.gameData.currentTargetObj[0] == null && DataClass.Instance.gameData.currentTargetObj[1] == null)
                {
                    SubGameControl.Instance.fsm.SendEvent("CLAY_TIME_OVER");
                }
            }
            else
            {
                SubGameControl.Instance.fsm.SendEvent("CLAY_TIME_OVER");
            }

            Destroy(gameObject);
        }
	}

    /// <summary>
    /// Called right after Instantiate and before Start, so id is known when Start registers the
    /// object.
    /// </summary>
    public void InitClay(int id, float upSpeed)
    {
        this.id = id;
        this.upSpeed = upSpeed;
    }

	private float GravityCalc()
	{
        // Vertical speed drops 9.8 units per second of scaled time, giving a parabolic arc that
        // starts from upSpeed.
        gravity -= 9.8f * Time.deltaTime * itemSpeed * levSpeed * boostSpeed;
		
		return gravity;
	}
	
	public void HitTarget()
	{
        DataClass.Instance.gameData.currentTargetObj[id] = null;

		Instantiate(breakPtc, transform.position, transform.rotation);

		Destroy (gameObject);
	}

	public void OnMouseDown()
	{
		HitTarget ();
	}

    private float GetLevelSpeed()
    {
        // Earlier seasons fly slower: 0.85, 0.9 and 0.95 for seasons 0 to 2, then 1.0 for later
        // ones.
        switch (DataClass.Instance.gameData.selectedSeason)
        {
            case 0:
                return 0.85f;
            case 1:
                return 0.9f;
            case 2:
                return 0.95f;
            default:
                return 1.0f;
        }
    }
}
