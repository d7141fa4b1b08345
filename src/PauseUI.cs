/*
 * Pauses the game and raises GameControl's exit-menu flag while this object is enabled, then
 * clears the flag and resumes on disable; every step is skipped when no GameControl instance
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseUI : MonoBehaviour{
	public bool setExitFlagEveryUpdate;
	
	void OnEnable(){
		if(GameControl.Instance !=null){
			GameControl.Instance.exitMenuIsPop=true;	
			GameControl.PauseGame();
		}		
	}
	
	
	void Update(){
		if(GameControl.Instance !=null && this.setExitFlagEveryUpdate){
			GameControl.Instance.exitMenuIsPop=true;
		}
	}
	

	
	void OnDisable(){
		if(GameControl.Instance !=null){
			GameControl.Instance.exitMenuIsPop=false;	
			GameControl.ResumeGame();
		}
	}
}
