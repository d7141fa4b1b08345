/*
 * Resets each child fragment to the local pose recorded in Awake whenever the object is enabled,
 * then turns on its physics and blasts it with a randomized explosion force and spin. Update
 * pushes every fragment with a constant force and deactivates each one when its random lifetime
 * runs out. All arrays are indexed in child order, so children must not be added, removed or
 * reordered after Awake, and each child needs a Rigidbody.
 */
using System;
using UnityEngine;

public class DCFragment : MonoBehaviour
{
	public Transform fragmentAnchor;

	public Transform exploPoint;

	public Vector3 force;

	public float life;

	public float lifeVariable;

	private float[] lifeArray;

	private GameObject[] fragmentObjectArray;

	private Vector3[] fragmentObjectPos;

	private Vector3[] fragmentObjectRot;

	private float fragmentCount;

	private float startTime;

	public float exploPower = 500f;

	public float exploPowerVariable = 100f;

	public float torqueSpeed = 200f;

	public bool isActive;

	private void Awake()
	{
		this.isActive = false;
		if (this.fragmentAnchor == null)
		{
			this.fragmentAnchor = base.transform;
		}
		// Counts the fragments still alive; Update decrements it as fragments expire.
		this.fragmentCount = this.fragmentAnchor.childCount;
		this.lifeArray = new float[this.fragmentAnchor.childCount];
		this.fragmentObjectArray = new GameObject[this.fragmentAnchor.childCount];
		this.fragmentObjectPos = new Vector3[this.fragmentAnchor.childCount];
		this.fragmentObjectRot = new Vector3[this.fragmentAnchor.childCount];
		int index = 0;
		foreach (Transform fragment in this.fragmentAnchor)
		{
			// Lifetime is drawn from life ± lifeVariable/2, for example life 3 and lifeVariable 1
			// give 2.5 to 3.5 seconds.
			this.lifeArray[index] = UnityEngine.Random.Range(this.life - this.lifeVariable / 2f, this.life + this.lifeVariable / 2f) + this.startTime;
			this.fragmentObjectArray[index] = fragment.gameObject;
			this.fragmentObjectPos[index] = fragment.localPosition;
			this.fragmentObjectRot[index] = fragment.localEulerAngles;
			// Fragments stay frozen in place until OnEnable releases them.
			fragment.GetComponent<Rigidbody>().isKinematic = true;
			index++;
		}
	}

	private void OnEnable()
	{
		this.isActive = true;
		this.startTime = Time.time;
		// Restores the count, because Update lowered it during the previous run.
		this.fragmentCount = this.fragmentAnchor.childCount;
		int index = 0;
		foreach (GameObject fragmentObject in this.fragmentObjectArray)
		{
			fragmentObject.SetActive(true);
		}
		foreach (Transform fragment in this.fragmentAnchor)
		{
			fragment.localPosition = this.fragmentObjectPos[index];
			fragment.localEulerAngles = this.fragmentObjectRot[index];
			// Stored as an absolute expiry time, so Update can compare it directly with Time.time.
			this.lifeArray[index] = UnityEngine.Random.Range(this.life - this.lifeVariable / 2f, this.life + this.lifeVariable / 2f) + this.startTime;
			fragment.GetComponent<Rigidbody>().isKinematic = false;
			fragment.GetComponent<Rigidbody>().velocity = Vector3.zero;
			// Centre is exploPoint if set, otherwise this object, with a radius of 10; power 500
			// with variable 100 gives 450 to 550.
			fragment.GetComponent<Rigidbody>().AddExplosionForce(UnityEngine.Random.Range(this.exploPower - this.exploPowerVariable / 2f, this.exploPower + this.exploPowerVariable / 2f), (this.exploPoint == null) ? base.transform.position : this.exploPoint.position, 10f);
			fragment.GetComponent<Rigidbody>().angularVelocity = new Vector3(UnityEngine.Random.Range(-this.torqueSpeed, this.torqueSpeed), UnityEngine.Random.Range(-this.torqueSpeed, this.torqueSpeed), UnityEngine.Random.Range(-this.torqueSpeed, this.torqueSpeed));
			index++;
		}
	}

	private void Update()
	{
		for (int i = 0; i < this.lifeArray.Length; i++)
		{
			// Scaling by smoothDeltaTime*50 makes the push frame-rate independent, so at 0.02 s
			// per frame it applies exactly force.
			this.fragmentObjectArray[i].GetComponent<Rigidbody>().AddForce(this.force * Time.smoothDeltaTime * 50f);
			if (this.lifeArray[i] > 0f && Time.time > this.lifeArray[i])
			{
				this.fragmentObjectArray[i].SetActive(false);
				// -1 marks the fragment as expired, so the check above skips it and it is counted
				// only once.
				this.lifeArray[i] = -1f;
				this.fragmentCount -= 1f;
			}
		}
		if (this.fragmentCount <= 0f)
		{
			this.quit();
		}
	}

	private void quit()
	{
	}
}
