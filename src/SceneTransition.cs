/*
 * Keeps a static handle to the last instance that woke, starts hidden, and shows or hides itself
 * together with its activeObj child.
 */
using UnityEngine;

public class SceneTransition : MonoBehaviour
{
	public static SceneTransition Instance;
	public GameObject activeObj;

	void Awake ()
	{
		Instance = this;
	}
	void Start ()
	{
		TurnOff ();	
	}

	public void TurnOn ()
	{
		activeObj.SetActive (true);
		gameObject.SetActive (true);
	}
	public void TurnOff ()
	{
		activeObj.SetActive (false);
		gameObject.SetActive (false);
	}
}
