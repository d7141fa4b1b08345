using UnityEngine;

//앱이 실행하여 처음으로 스타트 씬에 자신이 완성된 상태로 불려졌는지 체크
public class StartFlag : MonoBehaviour 
{
	public static bool _isStart = false;
	
	public static bool isStart
	{
		get{ return _isStart;}
		set{ _isStart = value;}
	}
	
	void Awake()
	{
		if(isStart == false)
		{
			isStart = true;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	void OnApplicationQuit()
	{
		// Reset on quit so an editor replay starts with the flag false.
		isStart = false;
	}
}
