/*
 * Answers a "BackEvent" message, such as the one BackEventProc sends to an active UIDontBack
 * child, by stepping the shared GameControl FSM back to its previous state.
 */
using UnityEngine;

public class GameControlFsmBack : MonoBehaviour
{
	void BackEvent()
	{
		// GameControl.Instance must already be set by its Awake, or this line throws.
		GameControl.Instance.fsm.Fsm.GotoPreviousState ();
	}
}
