/*
 * Base for tab switchers: a subclass reports its tab count through GetTabLength and defines how
 * one tab is shown or hidden. TabSelect shows the chosen index and hides every other, and
 * startType picks whether firstTabs is applied in Awake or on each enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCTab : MonoBehaviour {
	public int firstTabs;
	protected int currentTabs;	
	public int tabLength;
	
	public enum StartType
	{
		DontInit,
		InitWithOnEnable,
		InitWithAwake,
	}
	public StartType startType=StartType.InitWithAwake;
	
	public virtual int GetTabLength()
	{
		tabLength=0;
		return tabLength;
	}
	
	void Awake()
	{
		GetTabLength();
		if (startType == StartType.InitWithAwake) {TabSelect(firstTabs);}
	}
	void OnEnable()
	{
		if (startType == StartType.InitWithOnEnable) {TabSelect(firstTabs);}
	}
	
	public void TabAllActive()
	{
		// -2 marks that no single tab is current, so GetCurrentTabObject returns null.
		currentTabs = -2;
		for (int i=0;i<tabLength;i++)
		{
			ActivateEntity(i);
		}
	}
	public virtual GameObject GetCurrentTabObject()
	{
		if (currentTabs<0) {return null;}
		return null;
	}
	public int GetCurrentTab()
	{
		return currentTabs;
	}
	public void TabSelect(int num)
	{
		currentTabs = num;
		// The loop still runs after OutOfRange; with num outside 0..tabLength-1 no index matches,
		// so every tab is deactivated.
		if (num<0 || num>=tabLength) {OutOfRange();}
		for (int i=0; i<tabLength; i++)
		{
			if (i==num)
			{
				ActivateEntity(i);
			}else{
				DeactivateEntity(i);
			}
		}
	}
	public virtual void OutOfRange()
	{
	
	}
	public virtual void ActivateEntity(int num)
	{
		
	}
	public virtual void DeactivateEntity(int num)
	{
		
	}
	
	
}
