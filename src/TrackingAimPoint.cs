/*
 * Keeps a 3D aim target under a UI reticle and turns the gun toward it. The reticle's position in
 * cam becomes a viewport point, then a world point depth units in front of the main camera. The
 * gun's "anchor" child looks at that point and tilts 2 degrees about x. Awake registers target in
 * shared game data and chooses reticle and gauge visibility by game style.
 */
using UnityEngine;

public class TrackingAimPoint : MonoBehaviour {
    public RectTransform anchor;
    public GameObject[] gaugeObj;
    public GameObject[] aimImg;
    Transform gunTrans;
    public Camera cam;
    public Transform target;
    public float depth;
    void Awake() {
        // current1stCharObj must already exist when this Awake runs.
        gunTrans = DataClass.Instance.gameData.current1stCharObj.transform.Find("anchor");
        DataClass.Instance.gameData.currentAimpoint1 = target;
        
        // Bonus and AirPistol use the second reticle; only AirPistol shows the gauges and
        // publishes its ScopeAimTime. Other styles leave these objects as they are.
        if (GunControl.Instance.gameStyle == DCGameStyle.Bonus || GunControl.Instance.gameStyle == DCGameStyle.AirPistol) {
            aimImg[0].SetActive(false);
            aimImg[1].SetActive(true);
            if(GunControl.Instance.gameStyle == DCGameStyle.AirPistol){
                gaugeObj[0].SetActive(true);
                gaugeObj[1].SetActive(true);
                DataClass.Instance.gameData.scopeTime = gaugeObj[1].GetComponent<ScopeAimTime>();
            }else{
                gaugeObj[0].SetActive(false);
                gaugeObj[1].SetActive(false);
            }
        }else if(GunControl.Instance.gameStyle == DCGameStyle.ShotGun){ 
            aimImg[0].SetActive(true);
            aimImg[1].SetActive(false);
            gaugeObj[0].SetActive(false);
            gaugeObj[1].SetActive(false);
            var sizer = aimImg[0].GetComponent<RectTransform>();
            // The shotgun reticle grows with barrelScale: an option value of 0.5 gives 68 + 34 =
            // 102, so the reticle is 102 by 102.
            float val = 68 + 68*DataClass.Instance.userData.GetEquippedItemOptionOf(ItemOption.OptionType.barrelScale);
            sizer.sizeDelta = new Vector2(val, val);
        }
    }
    void Update () {
        var pos = cam.WorldToViewportPoint(anchor.position);
        // A viewport z is the distance from the camera, so depth sets how far ahead the target
        // sits.
        pos.z = depth;
        target.position = DataClass.Instance.gameData.mainCam.ViewportToWorldPoint(pos);

        gunTrans.LookAt(target);
        gunTrans.transform.Rotate(2,0,0);
    }

    /// <summary>
    /// Recentres the reticle and applies the same mapping once. It checks gunTrans so it can run
    /// even when no gun anchor was found.
    /// </summary>
    public void ResetPosition(){
        anchor.anchoredPosition = Vector2.zero;
        var pos = cam.WorldToViewportPoint(anchor.position);
        pos.z = depth;
        target.position = DataClass.Instance.gameData.mainCam.ViewportToWorldPoint(pos);

        if(gunTrans != null){
            gunTrans.LookAt(target);
            gunTrans.transform.Rotate(2,0,0);
        }
    }
}
