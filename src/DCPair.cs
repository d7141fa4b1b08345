/*
 * Serializable generic key-value pair; IndexOf returns the first list index whose key equals the
 * item under the default comparer, or -1.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DCPair<T,U>
{
	public T key;
	public U val;

	public DCPair(){}

	public DCPair(T tVal, U uVal)
	{
		key = tVal;
		val = uVal;
	}

	public static int IndexOf(List<DCPair<T,U>> pairList, T item)
	{
		for(int i = 0; i < pairList.Count; i++)
		{
			if(EqualityComparer<T>.Default.Equals(pairList[i].key, item))
			{
				return i;
			}
		}
		return -1;
	}

}
