/*
 * Base for button components: Awake hooks the Button on this object to the virtual ButtonAct,
 * which subclasses override. Without a Button, nothing is hooked.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DCButtonToAction : MonoBehaviour {

    private Button btn;

    // Use this for initialization
    void Awake () {
        btn = gameObject.GetComponent<Button>();
        if(btn != null) {
            btn.onClick.AddListener(() => ButtonAct());
        }
    }

    public virtual void ButtonAct() { 
    }
}
