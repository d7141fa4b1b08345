/*
 * Reloads scene 0 whenever this awakes before the start flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class JumpTo0Scene : MonoBehaviour {

	void Awake(){
		if(!StartFlag.isStart){
			SceneManager.LoadScene(0);
		}
	}
}
