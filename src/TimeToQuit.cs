/*
 * Returns its GameObject to GameObjectProvider once quitTime seconds have passed since the last
 * enable or Init. Time is real or scaled as ignoreTimeScale chooses, and isCompleted limits this
 * to one Quit per cycle.
 */
using UnityEngine;

public class TimeToQuit : MonoBehaviour {
    public float quitTime;
    public bool ignoreTimeScale;

    private float startTime;
    private bool isCompleted = false;

    public void Quit(){
        GameObjectProvider.Instance.QuitObject(gameObject);
    }

    public void Init(float _destroyTime,bool _disableObject, bool _ignoreTimeScale) {
        quitTime = _destroyTime;
        ignoreTimeScale = _ignoreTimeScale;
        isCompleted = false;
        startTime = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
    }

    void OnEnable(){
        isCompleted = false;
        startTime = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;
    }

    // Update is called once per frame
    void Update () {
        if(isCompleted){
            return;
        }
        
        // The comparison is strict, so a quitTime of 0 still waits for some time to pass.
        if(((ignoreTimeScale)? Time.realtimeSinceStartup : Time.time) - startTime > quitTime){
            isCompleted = true;
            Quit();
        }
	}
}
