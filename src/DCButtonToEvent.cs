/*
 * On click, sends eventName to the PlayMaker FSM that GameObjectProvider finds by fsmObjName, and
 * also to fsmObj when it is assigned, so both can receive it.
 */
using UnityEngine;
using UnityEngine.UI;

using HutongGames.PlayMaker;

public class DCButtonToEvent : DCButtonToAction {
    public PlayMakerFSM fsmObj;
    public string fsmObjName;
    public string eventName;

    public override void ButtonAct() {
        if (!string.IsNullOrEmpty(fsmObjName)) {
            PlayMakerFSM fsm = GameObjectProvider.Instance.GetFSM(fsmObjName);
            fsm.SendEvent(eventName);
        }
        if (fsmObj != null) fsmObj.SendEvent(eventName);
    }
}
