/*
 * Scales the gauge image along the chosen axes and eases it toward whatever was last assigned to
 * Val. The first assignment after enabling snaps straight to the value, and later ones replay
 * effectObject. FillAmount sets the scale directly and leaves the eased value alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCGaugeLerpScaleAnim : MonoBehaviour
{
	public float val;

	public float speed = 0.5f;

	public GameObject effectObject;

	public bool x;

	public bool y;

	public bool z;

	public Image gaugeImage;

	private float currentVal;

	private bool isStarted;

	public float Val
	{
		get
		{
			return this.val;
		}
		set
		{
			this.val = value;
			if (!this.isStarted)
			{
				// Axes that are not selected keep scale 1.
				this.gaugeImage.transform.localScale = new Vector3(this.x ? this.val : 1f, this.y ? this.val : 1f, this.z ? this.val : 1f);
				this.currentVal = this.val;
				this.isStarted = true;
			}
			else if (this.effectObject != null)
			{
				// Turning the object off and on restarts its effect.
				this.effectObject.SetActive(false);
				this.effectObject.SetActive(true);
			}
		}
	}

	public float FillAmount
	{
		get
		{
			if (this.gaugeImage != null)
			{
				Vector3 scale = this.gaugeImage.transform.localScale;
				return this.x ? scale.x : (this.y ? scale.y : scale.z);
			}
			return 0f;
		}
		set
		{
			if (this.gaugeImage != null)
			{
				this.gaugeImage.transform.localScale = new Vector3(this.x ? value : 1f, this.y ? value : 1f, this.z ? value : 1f);
			}
		}
	}

	private void Awake()
	{
		if (this.gaugeImage == null)
		{
			this.gaugeImage = base.GetComponent<Image>();
		}
	}

	private void OnEnable()
	{
		if (this.effectObject != null)
		{
			this.effectObject.SetActive(false);
		}
	}

	private void OnDisable()
	{
		// Makes the next Val assignment snap instead of ease.
		this.isStarted = false;
	}

	private void Update()
	{
		if (this.currentVal != this.val)
		{
			// Snaps once within 0.01 so the Lerp does not creep toward the target forever.
			if (Mathf.Abs(this.currentVal - this.val) < 0.01f)
			{
				this.currentVal = this.val;
				this.gaugeImage.transform.localScale = new Vector3(this.x ? this.currentVal : 1f, this.y ? this.currentVal : 1f, this.z ? this.currentVal : 1f);
			}
			else
			{
				// The factor is smoothDeltaTime*speed, so speed 0.5 at 0.02 s closes 1% of the gap
				// per frame; easing from 0 to 1, the first step reaches 0.01.
				this.currentVal = Mathf.Lerp(this.currentVal, this.val, Time.smoothDeltaTime * this.speed);
				this.gaugeImage.transform.localScale = new Vector3(this.x ? this.currentVal : 1f, this.y ? this.currentVal : 1f, this.z ? this.currentVal : 1f);
			}
		}
	}
}
