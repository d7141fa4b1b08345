/*
 * Sets an Image to startColor on enable, and again each frame when everyFrame is set, using this
 * object's Image if none is assigned.
 */
using UnityEngine;
using UnityEngine.UI;
public class DCImageSetColor : MonoBehaviour 
{
	public Image img;
	public Color startColor;
	public bool everyFrame;

	void OnEnable()
	{
		if (img==null)
		{
			img = gameObject.GetComponent<Image>();
		}
		img.color = startColor;
	}
	void Update () 
	{
		if (everyFrame)
		{
			img.color = startColor;
		}
	}
}
