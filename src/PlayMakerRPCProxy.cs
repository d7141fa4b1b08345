/*
 * Sends a named event to every PlayMaker FSM that Reset collected from this object's components.
 */
using UnityEngine;

public class PlayMakerRPCProxy : MonoBehaviour {
	
	public PlayMakerFSM[] fsms;
	
	public void Reset () {	
		fsms = GetComponents<PlayMakerFSM>();
	}
	
	public void ForwardEvent(string eventName){
		foreach(PlayMakerFSM fsm in fsms){
			fsm.SendEvent(eventName);
		}
	}
}
