/*
 * On every enable, plays the startAnim clip at the given speed, starting either at startTime or at
 * a random point within the clip's length. An empty name leaves the animation untouched.
 */
using UnityEngine;

[AddComponentMenu("ValtaLix/anim/animOption")]
public class DCAddAnimOption : MonoBehaviour {
	public string startAnim;
	public float startTime;
	public bool isRandomStart;
	public float speed = 1.0f;

	public void OnEnable(){
		if(string.IsNullOrEmpty(startAnim)) return;
		GetComponent<Animation>() [startAnim].time = isRandomStart? Random.Range(0, GetComponent<Animation>()[startAnim].length): startTime;
		GetComponent<Animation>() [startAnim].speed = speed;
		GetComponent<Animation>().Play(startAnim);
	}
}
