/*
 * Scores air-gun hits. SetTarget stores the distance between scoreObjs 0 and 1, which GetScore
 * uses as the unit radius. GetScore turns a hit position into a score, marks the hole and records
 * the hit offset in those units.
 */
using UnityEngine;
using System.Collections.Generic;

public class TargetScore : MonoBehaviour {
	public GameObject[] ImpactPoints;
	private int ImpactPointCount;
	public Transform[] scoreObjs;
	public float socreDistances;

    void Start () {
        if (DataClass.Instance.gameData.airGunTargetPosition == null)
        {
            DataClass.Instance.gameData.airGunTargetPosition = new List<Vector2>(); 
        }

        DataClass.Instance.gameData.airGunTargetPosition.Clear();

		for(int i=0; i<ImpactPoints.Length; i++){
			ImpactPoints[i].SetActive(false);
		}
		ImpactPointCount = 0;
	}

	void Update () {

	}

    public void SetTarget()
    {
        socreDistances = Vector3.Distance(scoreObjs[0].position, scoreObjs[1].position);
    }

	public float GetScore(Vector3 pos){
		//탄흔마크표시
		ImpactPoints[ImpactPointCount].SetActive(true);
		ImpactPoints[ImpactPointCount].transform.position = pos;
		ImpactPoints[ImpactPointCount].transform.Translate(Vector3.forward * 0.002f);
		// Impact marks reuse six slots, indices 0 to 5, in turn.
		ImpactPointCount++;
		if(ImpactPointCount > 5){
            ImpactPointCount = 0;
        }

        // The hit offset from scoreObjs 0 is stored in units of that radius.
        Vector2 pointSrc = (pos - scoreObjs[0].position) / this.socreDistances;
        DataClass.Instance.gameData.airGunTargetPosition.Add(pointSrc);

        float compareCenter = Vector2.Distance(pos, scoreObjs[0].position);
        // The score drops 0.1 for each 1% of the radius. At 25%, splitCount is 25 and the score is
        // 8.5; a dead-centre 11 is capped at 10.9, and any hit at 110% or more scores 0.
        int splitCount = (int)((compareCenter / this.socreDistances) * 100);
        
        return Mathf.Clamp(11.0f - (splitCount * 0.1f), 0, 10.90f); ;
	}
}
