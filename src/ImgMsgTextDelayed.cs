/*
 * Holds a toast's sprite, text and sound for destroyTime seconds, then passes them to
 * ToasterMessage and releases its own object through GameObjectProvider. Init chooses the clock:
 * scaled game time, or real time when isRealTime is set, so the delay still runs while
 * Time.timeScale is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImgMsgTextDelayed : MonoBehaviour {

    public float          destroyTime;
    public Sprite       spr;
    public string       msg;
    public string      sound;

    private float startTime;
    private bool isCompleted;
    private bool isRealTime;

    public void Quit()
    {
        GameObjectProvider.Instance.KillObject(this.gameObject);
    }

    public void Init(float _destroyTime, Sprite _spr, string _msg,string _sound, bool _isRealTime = false)
    {
        destroyTime = _destroyTime;
        spr = _spr;
        msg = _msg;
        sound = _sound;
        isRealTime = _isRealTime;

        isCompleted = false;
        //get curr sec
        if (isRealTime)
            startTime = Time.realtimeSinceStartup;
        else
            startTime = Time.time;

    }
    /// <summary>
    /// Restarts the wait each time the object is enabled again, using the clock mode kept from the
    /// last Init.
    /// </summary>
    void OnEnable()
    {
        isCompleted = false;
        //get curr sec
        if (isRealTime)
            startTime = Time.realtimeSinceStartup;
        else
            startTime = Time.time;
    }

    void Update()
    {
        if (isCompleted)
            return;

        //set message
        if (isRealTime && Time.realtimeSinceStartup - startTime > destroyTime || (!isRealTime && Time.time - startTime > destroyTime))
        {
            // With destroyTime 2 and startTime 10, this runs on the first frame after 12; the flag
            // stops later frames from sending the message twice.
            isCompleted = true;
            ToasterMessage.Instance.SetImageMessage(spr, msg,sound);
            Quit();
        }
    }

 }
