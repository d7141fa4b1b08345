/*
 * Points an orthographic camera at a half-resolution render texture and starts a coroutine that
 * renders it each frame, restoring the previously active render texture every time.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (Camera))]
public class ParticleCamera : MonoBehaviour {
	private RenderTexture _renderTexture;

	void Awake(){
		if (!GetComponent<Camera>().orthographic){
			Debug.LogError("The particle camera must be orthographic in order to work.");
		}
		
		// Using half the screen height as orthographic size gives one world unit per screen pixel;
		// 1080 pixels gives 540.
		GetComponent<Camera>().orthographicSize = Screen.height/2;
		_renderTexture = new RenderTexture(Screen.width/2, Screen.height/2, 16);
		GetComponent<Camera>().targetTexture = _renderTexture;
		StartCoroutine(RenderParticles());
		GetComponent<Camera>().enabled = false;
	}

	IEnumerator RenderParticles(){
		while(true){
			var currentRT = RenderTexture.active;
			RenderTexture.active = GetComponent<Camera>().targetTexture;
			GetComponent<Camera>().Render();
			RenderTexture.active = currentRT;
			yield return new WaitForEndOfFrame();
		}
	}
}
