/*
 * Tab switcher that gives each Image in tabs activeSprite when selected and deactieSprite
 * otherwise, one tab per entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCTabImageSelect : DCTab {

	public Image[]  tabs;
	public Sprite activeSprite;
	public Sprite deactieSprite;
		
	public override int GetTabLength()
	{
		tabLength=tabs.Length;
		return tabLength;
	}
	public override void ActivateEntity(int num)
	{
		tabs[num].sprite = activeSprite;
	}
	public override void DeactivateEntity(int num)
	{
		tabs[num].sprite = deactieSprite;
	}
	
}
