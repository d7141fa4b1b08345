/*
 * On click, closes parentObj by destroying or quitting it. It goes through GameObjectProvider when
 * one exists, and otherwise uses plain Destroy or SetActive(false).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using PathologicalGames;

public class DCButtonToClose : DCButtonToAction {
    public GameObject parentObj;
    public bool closeAndDestroy;
    public bool ignoreWaitEndOfFrame;

    public override void ButtonAct() {
        if (gameObject.activeSelf) {
            // While active, the close normally waits for the end of the frame; an inactive object
            // cannot start a coroutine, so it closes at once.
            if (!ignoreWaitEndOfFrame)
                StartCoroutine(CloseAct());
            else
                Close();
        } else {
            Close();
        }
    }

    IEnumerator CloseAct() {
        yield return new WaitForEndOfFrame();
        Close();
    }

    void Close() {
        if (closeAndDestroy) {
            if (GameObjectProvider.Instance != null)
                GameObjectProvider.Instance.KillObject(parentObj);
            else
                Destroy(parentObj);
        } else {
            if (GameObjectProvider.Instance != null)
                GameObjectProvider.Instance.QuitObject(parentObj);
            else
                parentObj.SetActive(false);
        }
    }
}
