/*
 * Moves one marker, selectObj, onto the selected tab's position plus posOffset, either instantly
 * or by a 0.1-second eased iTween move, in world or local space depending on isWorldCood. An
 * out-of-range selection hides the marker, and any activation shows it again.
 */
using UnityEngine;

public class DCTabPosSelect: DCTab {

	public GameObject[]  tabs;
	public GameObject selectObj;
	public Vector3 posOffset;
	public bool animateSelect;
	public bool isWorldCood;
	public override int GetTabLength()
	{
		tabLength=tabs.Length;
		return tabLength;
	}
	
	public override void OutOfRange()
	{
		selectObj.SetActive(false);
	}
	public override void ActivateEntity(int num)
	{
		selectObj.SetActive(true);
		if (isWorldCood) {
			if (animateSelect){
				// Stopping the running tween first makes the new move start from wherever the
				// marker currently is.
				iTween.Stop(selectObj);
				iTween.MoveTo(selectObj,iTween.Hash("isLocal",false,"position",tabs[num].transform.position+posOffset,"time",0.1f,"easetype",iTween.EaseType.easeInOutSine));
			} else {
				selectObj.transform.position = tabs[num].transform.position + posOffset;
			}
		}else{
			if (animateSelect){
				iTween.Stop(selectObj);
				iTween.MoveTo(selectObj,iTween.Hash("isLocal",true,"position",tabs[num].transform.localPosition+posOffset,"time",0.1f,"easetype",iTween.EaseType.easeInOutSine));
			} else {
				selectObj.transform.localPosition = tabs[num].transform.localPosition + posOffset;
			}		
		}

	}
	public override void DeactivateEntity(int num)
	{
	}
	
}
