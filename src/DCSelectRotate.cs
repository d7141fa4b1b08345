/*
 * Shows a choice by rotating target to the matching rotSelect transform's angles, either tweened
 * with iTween over animTime or set at once.
 */
using UnityEngine;

public class DCSelectRotate : DCSelect {
	public GameObject target;
	
	public Transform[] rotSelect;
	public float animTime;
	public iTween.EaseType easeType;
	public bool isLocal = true;
	
	public override int GetSelectLength(){
		return rotSelect.Length;
	}
	
	public override void ActivateSelect(int num){
		// Both methods use localEulerAngles in local mode and eulerAngles otherwise, and num must
		// index rotSelect.
		iTween.Stop(target);
		iTween.RotateTo (target, iTween.Hash ("islocal", isLocal, "rotation", !isLocal ? rotSelect[num].eulerAngles:rotSelect[num].localEulerAngles, "time", animTime, "easeType", easeType));
	}
	public override void ActivateSelectImmediatley(int num){
		iTween.Stop(target);
		if(isLocal){
			target.transform.localEulerAngles = rotSelect[num].localEulerAngles;
		}else{
			target.transform.eulerAngles = rotSelect[num].eulerAngles;	
		}
	}
}
