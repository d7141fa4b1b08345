/*
 * Queues toast messages under storeAnchor and shows them one at a time under displayAnchor, each
 * for two seconds with a pop animation and sound. Immediate messages are instantiated from prefabs
 * and queued through SetObject. Delayed ones are handed to standalone helper objects. Nothing pops
 * for the first half second after Awake; WaitTime then shows anything queued meanwhile.
 */
using UnityEngine;
using System.Collections;

public class ToasterMessage : MonoBehaviour {
    /// <summary>
    /// This is assigned in OnEnable, so the most recently enabled toaster wins.
    /// </summary>
    public static ToasterMessage Instance;
    public Transform storeAnchor;
    public Transform displayAnchor;
    public GameObject simpleMsgObj;
    public GameObject imgMsgObj;
    public Animator anim;
    private bool isPoped = false;
    private bool waiting = true;
    
    void Awake(){
       
        waiting = true;
        StartCoroutine(WaitTime());
    }

    void OnEnable(){
         Instance = this;
    }

    IEnumerator WaitTime(){
        yield return new WaitForSeconds(.5f);
        waiting = false;
        if(storeAnchor.childCount > 0){
            StopAllCoroutines();
            StartCoroutine(PopMessage());
        }
    }

    public void SetSimpleMessage(string msg, string soundName = "") {
        MsgSimpleText simpleMsg = GameObject.Instantiate(simpleMsgObj, storeAnchor.position, Quaternion.identity).GetComponent<MsgSimpleText>();
        simpleMsg.Init(msg, soundName);
        SetObject(simpleMsg.transform);
    }

    /// <summary>
    /// Nothing is queued here; the delay and message go to a new object carrying
    /// MsgSimpleTextDelayed.
    /// </summary>
    public void SetSimpleMessage(string msg, float delayTime, bool isRealTime, string soundName = "") {
        var obj = new GameObject("newMsg");
        var msgScript = obj.AddComponent<MsgSimpleTextDelayed>();
        msgScript.Init(delayTime, msg, soundName, isRealTime);
    }

    public void SetImageMessage(Sprite spr, string msg, string soundName = "") {
        var imgMsg = GameObject.Instantiate(imgMsgObj, storeAnchor.position, Quaternion.identity).GetComponent<ImgMsgText>();
        imgMsg.Init(spr, msg, soundName);
        SetObject(imgMsg.transform);
    }

    public void SetImageMessage(Sprite spr, string msg, float delayTime, bool isRealTime, string soundName = "") {
        var obj = new GameObject("newMsg");
        var msgScript = obj.AddComponent<ImgMsgTextDelayed>();
        msgScript.Init(delayTime, spr, msg, soundName, isRealTime);
    }

    public void SetObject(Transform messageObj){
        // The queue is capped at four: with four waiting, the oldest is removed at once, so
        // childCount is already correct when the new one is added.
        if(storeAnchor.childCount > 3){
            DestroyImmediate(storeAnchor.GetChild(0).gameObject);
        }
        messageObj.SetParent(storeAnchor);
        messageObj.SetAsLastSibling();
        messageObj.localPosition = Vector3.zero;
        messageObj.localScale = Vector3.one;

        // A new pop loop starts only when none is running and the startup wait is over. The object
        // is activated first so the coroutine can run.
        if(!isPoped && !waiting){
            gameObject.SetActive(true);
            StopAllCoroutines();
            StartCoroutine(PopMessage());
        }
    }

    IEnumerator PopMessage(){
        // The queue is re-checked on every pass, so messages added during a display are shown in
        // order.
        while(storeAnchor.childCount > 0){
            transform.SetAsLastSibling();
            for(int i = displayAnchor.childCount - 1 ; i >= 0 ; i --){
                Destroy(displayAnchor.GetChild(i).gameObject);
            }
            // The oldest queued message is moved to the display slot after any previously shown
            // one is destroyed.
            Transform messageObj = storeAnchor.GetChild(0);
            messageObj.SetParent(displayAnchor);
            messageObj.localPosition = Vector3.zero;
            messageObj.localScale = Vector3.one;

            isPoped = true;//Pop
            anim.Play("pop",0,0);
            messageObj.SendMessage("PopSound", SendMessageOptions.DontRequireReceiver);
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(2.0f));
        }
        // isPoped is cleared before the final wait, so a message arriving then restarts popping
        // and cancels this cleanup.
        isPoped = false;
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(.5f));
        for(int i = displayAnchor.childCount - 1 ; i >= 0 ; i --){
            Destroy(displayAnchor.GetChild(i).gameObject);
        }
    }
}
