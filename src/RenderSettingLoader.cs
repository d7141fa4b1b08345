/*
 * Applies the stored skybox, ambient colors, fog and a single lightmap to the scene when
 * UpdateRenderSetting is called, and unloads the loaded lightmap texture on disable.
 */
using UnityEngine;

public class RenderSettingLoader : MonoBehaviour {

	public Material skyMat;
	public Color skyColor;
	public Color equatorColor;
	public Color groundColor;
	public bool fogFlag;
	public Color fogColor;
	public float fogDensity;
	public string lightmapPath;
	Texture2D lightmapTex;
	
	public void UpdateRenderSetting () {
		UpdateBGData();	
	}
	
	void UpdateBGData(){
		RenderSettings.skybox = skyMat;	
		RenderSettings.ambientSkyColor = skyColor;
		RenderSettings.ambientEquatorColor = equatorColor;
		RenderSettings.ambientGroundColor = groundColor;
		RenderSettings.fog = fogFlag;
		RenderSettings.fogColor = fogColor;
		RenderSettings.fogDensity = fogDensity;
		// The scene's lightmap array is replaced by one entry whose color map is loaded from
		// Resources at lightmapPath; a failed load leaves that map null.
		LightmapData[] data = new LightmapData[1];
		lightmapTex =(Texture2D) Resources.Load(lightmapPath, typeof(Texture2D));
		data[0] = new LightmapData();
		data[0].lightmapColor = lightmapTex;
		LightmapSettings.lightmaps = data;
		
	}
	
	void OnDisable () {
		if(lightmapTex != null){
			Resources.UnloadAsset(lightmapTex);
		}
	}
}
