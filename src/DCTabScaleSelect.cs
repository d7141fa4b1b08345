/*
 * Tab switcher that scales each object in tabs to activateScle when selected and deactivateScale
 * otherwise. The change is applied directly to localScale or through a 0.1-second eased iTween
 * scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCTabScaleSelect : DCTab 
{
	public GameObject[]  tabs;
	public Vector3 activateScle;
	public Vector3 deactivateScale;
	public bool animateSelect;
	
	public override int GetTabLength()
	{
		tabLength=tabs.Length;
		return tabLength;
	}
	
	public override void ActivateEntity(int num)
	{
		if (animateSelect) {
			// Stopping the object's running tween first lets a quick reselection reverse a scale
			// that is still in progress.
			iTween.Stop(tabs[num]);
			iTween.ScaleTo(tabs[num],iTween.Hash("scale",activateScle,"time",0.1f,"easetype",iTween.EaseType.easeInOutSine));
		} else {
			tabs[num].transform.localScale = activateScle;
		}
	}
	
	public override void DeactivateEntity(int num)
	{
		if (animateSelect) {
			iTween.Stop(tabs[num]);
			iTween.ScaleTo(tabs[num],iTween.Hash("scale",deactivateScale,"time",0.1f,"easetype",iTween.EaseType.easeInOutSine));
		} else {
			tabs[num].transform.localScale = deactivateScale;
		}
	}
	
}
