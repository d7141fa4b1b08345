/*
 * On enable, disable or both, per its flags, sets each targetList object active to match
 * enableTarget. It also starts up or quits each named object through GameObjectProvider.Instance
 * to match.
 */
using UnityEngine;

public class DCSimpleEnable : MonoBehaviour {

	public GameObject[] targetList;
	public string[] targetString;
	public bool onDiableExec;
	public bool onEnableExec=true;
	public bool enableTarget=true;
	
	void OnEnable(){
		if(onEnableExec){
			for(int i=0;i<targetString.Length;i++){
				if(enableTarget){
					// Named targets are handled before referenced ones, and StartupObject receives
					// a null argument.
					GameObjectProvider.Instance.StartupObject(targetString[i],null);
				}else{
					GameObjectProvider.Instance.QuitObject(targetString[i]);
				}
			}
			for(int i=0;i<targetList.Length;i++){
				targetList[i].SetActive(enableTarget);
			}
		}
	}
	void OnDisable(){
		if(onDiableExec){
			for(int i=0;i<targetString.Length;i++){
				if(enableTarget){
					GameObjectProvider.Instance.StartupObject(targetString[i],null);
				}else{
					GameObjectProvider.Instance.QuitObject(targetString[i]);
				}
			}
			for(int i=0;i<targetList.Length;i++){
				targetList[i].SetActive(enableTarget);
			}
		}
	}
}
