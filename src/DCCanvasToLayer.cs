/*
 * Sets this object's Renderer sorting layer to sortingLayerName each time it is enabled; Awake
 * fills canvas if it is unset.
 */
using UnityEngine;

public class DCCanvasToLayer : MonoBehaviour {

	
	public CanvasRenderer canvas;
	public string sortingLayerName;
	
	private void Awake() {
		if (canvas == null) canvas = gameObject.GetComponent<CanvasRenderer>();
	}
	
	private void OnEnable () {
		
		gameObject.GetComponent<Renderer>().sortingLayerName = sortingLayerName;
	}
	

}
