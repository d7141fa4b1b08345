/*
 * Two serializable string-to-int pair types, each with static helpers that scan a list in order
 * for the first pair whose key equals a given string. IndexOf returns that position, GetValue its
 * int and GetPair the pair itself. A null list or no match gives -1, -1 or null.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DCStringIntPair:DCPair<string,int>
{
	public DCStringIntPair(string tVal,int uVal){key=tVal;val=uVal;}

	public static int IndexOf(List<DCStringIntPair> pairList,string item)
	{
		if (pairList==null) {return -1;}
		for (int i=0;i<pairList.Count;i++)
		{
			// String == compares contents rather than references, and when keys repeat only the
			// earliest match is ever returned.
			if (pairList[i].key == item) {return i;}
		}
		return -1;
	}
	/// <summary>
	/// -1 comes back both for a missing key and for a stored value of -1, so a caller needing that
	/// difference should use IndexOf or GetPair instead.
	/// </summary>
	public static int GetValue(List<DCStringIntPair> pairList,string item)
	{
		if (pairList==null) {return -1;}
		for (int i=0;i<pairList.Count;i++)
		{
			if (pairList[i].key == item) {return pairList[i].val;}
		}
		return -1;
	}
	public static DCStringIntPair GetPair(List<DCStringIntPair> pairList,string item)
	{
		if (pairList==null) {return null;}
		for (int i=0;i<pairList.Count;i++)
		{
			if (pairList[i].key == item) {return pairList[i];}
		}
		return null;
	}

}
[System.Serializable]
public class DCStringOpsIntPair:DCPair<string,int>
{
	public DCStringOpsIntPair(string tVal,int uVal){key=tVal;val=uVal;}
	
	public static int IndexOf(List<DCStringOpsIntPair> pairList,string item)
	{
		if (pairList==null) {return -1;}
		for (int i=0;i<pairList.Count;i++)
		{
			if (pairList[i].key == item) {return i;}
		}
		return -1;
	}
	public static int GetValue(List<DCStringOpsIntPair> pairList,string item)
	{
		if (pairList==null) {return -1;}
		for (int i=0;i<pairList.Count;i++)
		{
			if (pairList[i].key == item) {return pairList[i].val;}
		}
		return -1;
	}
	public static DCStringOpsIntPair GetPair(List<DCStringOpsIntPair> pairList,string item)
	{
		if (pairList==null) {return null;}
		for (int i=0;i<pairList.Count;i++)
		{
			if (pairList[i].key == item) {return pairList[i];}
		}
		return null;
	}
}
