using UnityEngine;

/// <summary>
/// The play field of a background scene: where the characters and the target stand, and its field
/// cameras (fieldCam[n] is camera n).
/// </summary>
public class FieldSpec : MonoBehaviour
{
	public static FieldSpec Instance;

	public Transform charPoint;
	public Transform chat1stPoint;
	public Transform targetPoint;
	public Camera[] fieldCam;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Turns field camera camNum on and the others off; -1 turns them all off, so the player's own
	/// camera shows.
	/// </summary>
	public void ActiveFieldCam(int camNum)
	{
		for (int i = 0; i < fieldCam.Length; i++)
		{
			fieldCam[i].gameObject.SetActive(i == camNum);
		}
	}
}
