/*
 * Tab switcher that shows the selected sprite from tabs on a single targetImage, optionally
 * resized to native size. Deactivation does nothing, since the next activation replaces the
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCTabImageAssign : DCTab {

	public Sprite[]  tabs;
	public Image  targetImage;
	public bool makeNativeSize;
		
	public override int GetTabLength()
	{
		tabLength=tabs.Length;
		return tabLength;
	}
	public override void ActivateEntity(int num)
	{
		targetImage.sprite = tabs[num];
		if (makeNativeSize){
			targetImage.SetNativeSize();
		}
	}
	public override void DeactivateEntity(int num)
	{
	}
	
}
