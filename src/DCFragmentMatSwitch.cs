/*
 * Swaps the material on every child renderer of matAnchor between one remembered default and
 * entries of replaceMat. The default comes from the first child only, so it stays null when there
 * are no children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DCFragmentMatSwitch : MonoBehaviour
{
	public Material[] replaceMat;

	public Transform matAnchor;

	private Material defaultMat;

	private void Awake()
	{
		if (this.matAnchor == null)
		{
			this.matAnchor = base.transform;
		}
		IEnumerator enumerator = this.matAnchor.GetEnumerator();
		if (enumerator.MoveNext())
		{
			this.defaultMat = ((Transform)enumerator.Current).GetComponent<Renderer>().material;
		}
	}

	public void SetToDefaultMat()
	{
		foreach (Transform child in this.matAnchor)
		{
			child.GetComponent<Renderer>().material = this.defaultMat;
		}
	}

	public void ReplaceMat(int num)
	{
		foreach (Transform child in this.matAnchor)
		{
			// num must be a valid index into replaceMat.
			child.GetComponent<Renderer>().material = this.replaceMat[num];
		}
	}
}
