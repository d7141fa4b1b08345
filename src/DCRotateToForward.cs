/*
 * Turns rotAnchor to face along this object's movement, using a ring buffer of the last frameCount
 * positions to smooth the direction.
 */
using UnityEngine;

public class DCRotateToForward : MonoBehaviour {
	
	public Transform rotAnchor;
	public Vector3 upward;
	public int frameCount=5;
	Transform myTransform;
	Vector3[] oldPos;
	int readPoint;
	
	public void Awake () {
		myTransform = transform;
		oldPos = new Vector3[frameCount];
		for(int i=0;i<frameCount;i++){
			oldPos[i]=transform.position;
		}
	}
	void OnEnable(){
		readPoint=0;
		for(int i=0;i<frameCount;i++){
			oldPos[i]=transform.position;
		}
	}
	Vector3 GetOldPos(int count){
		if(count < 0){
			count = 0;
		}
		return oldPos[count%frameCount];
	}
	void SetOldPos(int count, Vector3 pos){
		if(count < 0){
			count = 0;
		}
		oldPos[count%frameCount] = pos;
	}
	
	void Update(){
		if(myTransform==null){
			return;
		}
		// pos*2 - old points along pos - old. With frameCount 5 and readPoint 7, the old position
		// is slot 3, stored four frames earlier. Negative indices clamp to slot 0.
		rotAnchor.LookAt(myTransform.position*2 - GetOldPos(readPoint-frameCount+1), upward);
		SetOldPos(readPoint, myTransform.position);
		readPoint++;
	}
}
