/*
 * Breaks an object into its child fragments. Awake records each child's local pose and makes it
 * kinematic. Each enable restores those poses, pushes the children away from exploPoint with
 * random force and spin, and plays breakSound. Update counts the fragments whose random lifetime
 * has passed and destroys the whole object once none remain.
 */
using UnityEngine;

public class FragmentControl : MonoBehaviour {

	public Transform exploPoint;
	public Transform fragmentAnchor;
	public float life;
	public float lifeVariable;
	private float[] lifeArray;
	private GameObject[] fragmentObjectArray;
	private Vector3[] fragmentObjectPos;
	private Vector3[] fragmentObjectRot;
	public float exploPower = 500;
	public float exploPowerVariable = 100;
	public float torqueSpeed = 200;
	private float fragmentCount;
	private float startTime;

	public string breakSound;

	private bool isActive;

	// Use this for initialization
	void Awake () {
		isActive = false;
		fragmentCount = fragmentAnchor.childCount;
		lifeArray = new float[fragmentAnchor.childCount];
		fragmentObjectArray = new GameObject[fragmentAnchor.childCount];
		fragmentObjectPos = new Vector3[fragmentAnchor.childCount];
		fragmentObjectRot = new Vector3[fragmentAnchor.childCount];

		int loop1 = 0;
		foreach (Transform currentItem in fragmentAnchor)
		{
			// startTime is still 0 here, so these values are provisional. OnEnable recomputes them
			// from the enable time.
			lifeArray[loop1] = Random.Range (life - lifeVariable/2, life + lifeVariable/2) + startTime;
			fragmentObjectArray [loop1] = currentItem.gameObject;
			fragmentObjectPos [loop1] = currentItem.localPosition;
			fragmentObjectRot [loop1] = currentItem.localEulerAngles;
			currentItem.GetComponent<Rigidbody> ().isKinematic = true;
			loop1++;
		}
	}

	void OnEnable () {
		this.enabled = true;
		isActive = true;
		startTime = Time.time;

		// Resetting the count lets a re-enabled object run its countdown again.
		fragmentCount = fragmentAnchor.childCount;
		int loop1 = 0;
		foreach (Transform currentItem in fragmentAnchor)
		{
			currentItem.localPosition = fragmentObjectPos [loop1];
			currentItem.localEulerAngles = fragmentObjectRot [loop1];
			// Each expiry is an absolute time of life ± lifeVariable/2 seconds after enabling,
			// e.g. life 3 and lifeVariable 2 give 2 to 4 seconds.
			lifeArray[loop1] = Random.Range (life - lifeVariable/2, life + lifeVariable/2) + startTime;
			currentItem.GetComponent<Rigidbody> ().isKinematic = false;
			currentItem.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			// Force is exploPower ± exploPowerVariable/2, which is 450..550 with the defaults. The
			// explosion radius is fixed at 10.
			currentItem.GetComponent<Rigidbody> ().AddExplosionForce(Random.Range(exploPower-exploPowerVariable/2,exploPower+exploPowerVariable/2),exploPoint.position,10f);
			currentItem.GetComponent<Rigidbody> ().angularVelocity = 
				new Vector3 (Random.Range (-torqueSpeed, torqueSpeed),
				Random.Range (-torqueSpeed, torqueSpeed), 
				Random.Range (-torqueSpeed, torqueSpeed)
				);
			loop1++;
		}

		DCUtility.soundPop (this.gameObject, breakSound, false);
	}
	
	// Update is called once per frame
	void Update () {
		for(int loop1 = 0;loop1<lifeArray.Length;loop1++)
		{
			// An expired entry is set to -1 so that it is counted only once.
			if (lifeArray [loop1] > 0 && Time.time > lifeArray [loop1]) {
				lifeArray [loop1] = -1;
				fragmentCount--;
			}
		}

		if (fragmentCount <= 0) {
			Quit ();
		}
	}

	void Quit()
	{
		GameObject.Destroy (this.gameObject);
	}
}
