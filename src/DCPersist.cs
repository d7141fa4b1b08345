/*
 * Keeps this object across scene loads, but destroys it outside the start scene when
 * killInNotStartScene is set, or when more than one object carries its tag.
 */
using UnityEngine;

public class DCPersist : MonoBehaviour {

	public bool killInNotStartScene;
	public bool removeThisIfSameTagExist;
	void Awake () {
		if(!StartFlag.isStart && killInNotStartScene){
			Destroy(gameObject);
			return;
		}
		if(removeThisIfSameTagExist){
			GameObject[] go = GameObject.FindGameObjectsWithTag(tag);
			if(go!=null && go.Length>1){
				Destroy(gameObject);
			}
		}
		DontDestroyOnLoad(gameObject);
	}
}
