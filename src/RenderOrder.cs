/*
 * Applies orderNum as the renderer's sorting order on enable, and every frame when everyFrame is
 * set, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RenderOrder : MonoBehaviour {

	public int orderNum;
	public Renderer rend;
	public bool everyFrame;

	void OnEnable () {
		UpdateOrder();
	}
	
	void UpdateOrder(){
		if(rend == null){
			return;
		}
		rend.sortingOrder = orderNum;
	}

	void Update () {
		if(everyFrame){
			UpdateOrder();
		}
	}



}
