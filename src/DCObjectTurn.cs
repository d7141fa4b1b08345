/*
 * Offers a public method that deactivates this GameObject.
 */
using UnityEngine;

public class DCObjectTurn : MonoBehaviour
{
	public void TurnOff()
	{
		gameObject.SetActive(false);
	}
}
