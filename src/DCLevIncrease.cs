/*
 * Serializable pair of a level number and a float amount.
 */
using UnityEngine;

[System.Serializable]
public class DCLevIncrease
{
	public int lev;
	public float amount;
}
