using UnityEngine;
using System;
public class ICloudManager : MonoBehaviour
{
    static ICloudManager _instance;
    Action<string,bool> selectAction;

#if UNITY_IPHONE
    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void iCloudInit();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void iCloudSaveData(string strMessage);

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void iCloudLadData();

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void setString(string key, string msg);

    [System.Runtime.InteropServices.DllImport("__Internal")]
    private static extern void getString(string key);
#endif
    public static ICloudManager GetInstance()
    {
        if (!_instance)
        {
            _instance = new UnityEngine.GameObject("ICloudManager").AddComponent<ICloudManager>();
        }
        return _instance;
    }

    void Awake()
    {
    }


    public void InitCloud()
    {
        Debug.Log("InitCloud");
#if UNITY_IPHONE
    if (!UnityEngine.Application.isEditor)
        {
            iCloudInit();
    }
#endif
    }


    public void SaveCloud(string strMessage)
    {
        Debug.Log("UnityLog1");
#if UNITY_IPHONE
        if (!UnityEngine.Application.isEditor)
        {
            iCloudSaveData(strMessage);
        }
#elif UNITY_ANDROID
#endif
    }


    public void LoadCloud(Action<string, bool> handler = null)
    {
        Debug.Log("UnityLog1");
        this.selectAction = handler;
#if UNITY_IPHONE
        if (!UnityEngine.Application.isEditor)
        {
            iCloudLadData();
        }
#elif UNITY_ANDROID
#endif
    }


    public void SetString(string key, string msg)
    {
#if UNITY_IPHONE
        if (!UnityEngine.Application.isEditor)
        {
            setString(key, msg);
        }
#endif
    }

    public void GetString(string key)
    {
#if UNITY_IPHONE
        if (!UnityEngine.Application.isEditor)
        {
            getString(key);
        }
#endif
    }
    /// <summary>
    /// Loads the iCloud call back.
    /// 读档回调
    /// </summary>
    /// <param name="_strData">Loaded save data.</param>
    public void SetLog(string _strData)
    {
        Debug.Log("Set UnityLog : " + _strData);
        bool complete = false;
        if (!string.IsNullOrEmpty(_strData))
        {
            complete = true;
        }

        if (selectAction != null)
        {
            selectAction(_strData, complete);
        }

    }
    /// <summary>
    /// 调ios 方法会回调
    /// </summary>
    /// <param name="_msg"></param>
    public void GetStringIOS(string _msg)
    {
        Debug.Log("Set UnityLog : " + _msg);
    }

}
