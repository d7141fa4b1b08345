/*
 * Drives several DCTab components with one index: TabSelect forwards the same number to each entry
 * in tabGroup. startType decides whether firstTabs is applied in Awake or on every enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCTabGroupSelect : MonoBehaviour {
	public  DCTab[]  tabGroup;

	public int firstTabs;
	public enum StartType
	{
		DontInit,
		InitWithOnEnable,
		InitWithAwake,
	}
	public StartType startType=StartType.InitWithAwake;
	

	void Awake()
	{
		if (startType == StartType.InitWithAwake) {TabSelect(firstTabs);}
	}
	void OnEnable()
	{
		if (startType == StartType.InitWithOnEnable) {TabSelect(firstTabs);}
	}

	public void TabSelect(int num)
	{
		for (int i= 0;i <tabGroup.Length;i++ )
		{
			tabGroup[i].TabSelect(num);
		}
	}

	
}
