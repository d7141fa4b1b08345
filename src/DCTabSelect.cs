/*
 * Tab switcher that turns the selected GameObject in tabs on and the rest off. GetCurrentTabObject
 * returns that object, or null while the index is negative.
 */
using UnityEngine;

public class DCTabSelect : DCTab {

	public GameObject[]  tabs;
		
	public override int GetTabLength()
	{
		tabLength=tabs.Length;
		return tabLength;
	}
	public override void ActivateEntity(int num)
	{
		tabs[num].SetActive(true);
	}
	public override void DeactivateEntity(int num)
	{
		tabs[num].SetActive(false);
	}

	public override GameObject GetCurrentTabObject()
	{
		if (currentTabs<0) {return null;}
		return tabs[currentTabs];
	}


}
