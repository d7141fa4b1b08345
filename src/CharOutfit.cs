/*
 * Character outfit component that registers itself as the static Instance in Awake. On enable it
 * refreshes the outfit and shows the equipped glove's material, or tab 0 when no glove is
 * equipped. When an FPS camera point is set, it also spawns the camera prefab and records the
 * main, scope and zoom cameras in game data.
 */
using UnityEngine;

public class CharOutfit : MonoBehaviour {
	
	public virtual void UpdateOutfit() {}
	
	public static CharOutfit Instance;
	void Awake() {
		Instance = this;
	}
	
	public Animator anim;
	public Renderer gloveRenderer;
	public DCTab gloveTab;
	
	void OnEnable() {
		if (DataClass.Instance == null || StartFlag.isStart == false)
			return;
		UpdateOutfit();
		
		string itemCode = DataClass.Instance.userData.GetEquippedItemOf(DCItemType.Glove);
		
		// A null or empty glove code selects tab 0 and leaves the renderer's material unchanged.
		if (string.IsNullOrEmpty(itemCode) == false) {
			gloveTab.TabSelect(1);
			gloveRenderer.sharedMaterial = Resources.Load<Material>(ItemStatic.dict[itemCode].playableMatPath);
		}
		else {
			gloveTab.TabSelect(0);
		}
		
		if (fpsCamPoint != null)
			AttachCamControl();
	}
    public Transform fpsCamPoint;
    
    public void AttachCamControl() {
        GameData gameData = DataClass.Instance.gameData;
        
        Transform camT = fpsCamPoint.FillObject(AppData.Instance.camControlPrefab);
    	
        Camera cam = camT.GetComponentInChildren<Camera>();
        if (cam != null)
            gameData.mainCam = cam;
        // The rifle scope's own camera sits under the gun's anchor, which TrackingAimPoint turns
        // toward the aim point.
        gameData.scopeCam = transform.Find("anchor").GetComponentInChildren<Camera>();
        
    	if (gameData.selectedGameMode != DCGameMode.AirPistol) {
    		gameData.zoomCam = cam.gameObject.AddComponent<CameraZoomAnim>();
    	}
    }
}
