/*
 * Base for components that show one of several numbered choices. Select stores the index and
 * dispatches to an overridable instant or animated activation, both empty here.
 */
using UnityEngine;

public class DCSelect : MonoBehaviour {

	public int firstSelect;
	
	public int selectLength;
	[HideInNormalInspector]
	public int currentSelect;
	public bool dontInit = true;
	public virtual int GetSelectLength(){
		selectLength=0;
		return selectLength;
	}
	public virtual void ActivateSelect(int num){
	}
	public virtual void ActivateSelectImmediatley(int num){
		ActivateSelect(num);
	}
	void Awake () {
		GetSelectLength();
	}
	void OnEnable(){
		// When dontInit is false, each enable reapplies firstSelect instantly.
		if(dontInit){
			return;
		}
		Select(firstSelect);
	}
	public void Select(int num, bool isAnimation = false){
		currentSelect = num;
		if(!isAnimation){
			ActivateSelectImmediatley(num);
		}else{
			ActivateSelect(num);
		}
	}

}
