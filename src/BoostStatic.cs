using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Catalogue entry of a boost ("zoom", "slow"), registered by its GameObject name like ItemStatic.
/// boostValue holds the boost in percent for each level, level 1 first.
/// </summary>
public class BoostStatic : MonoBehaviour
{
	public static Dictionary<string, BoostStatic> dict;

	public int[] boostValue;

	void Awake()
	{
		if (!StartFlag.isStart) return;
		if (dict == null)
		{
			dict = new Dictionary<string, BoostStatic>();
		}
		if (!dict.ContainsKey(gameObject.name))
			dict.Add(gameObject.name, this);
	}

	void OnEnable()
	{
		gameObject.SetActive(false);
	}
}
