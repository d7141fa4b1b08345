/*
 * Writes the same text into every label of a popup, as a one-decimal number, a whole number or a
 * free string.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointPopUI : MonoBehaviour {
	
	public Text[] scoreText;
	public Vector3[] localPos;
	public Transform anchor;
	
	public void Init(float num, int sizeDotNum = 0){
		// The tenths digit is rounded from the fraction. For example, 7.46 gives 4.6, which rounds
		// to 5 and shows as 7.5.
		int tenths = Mathf.RoundToInt( (num - (int)num) * 10f);
		if(sizeDotNum == 0){
			for(int i=0; i<scoreText.Length; i++){
				scoreText[i].text = string.Format("{0}.{1}", (int)num, tenths);
			}
		}else{
			for(int i=0; i<scoreText.Length; i++){
				scoreText[i].text = string.Format("{0}<size={2}>.{1}</size>", (int)num, tenths, sizeDotNum);
			}
		}
	}
	
	public void Init(int num){
		for(int i=0; i<scoreText.Length; i++){
			scoreText[i].text = num.ToString("0");
		}
	}
	
	public void Init(string str, int localPosIndex=-1){
		for(int i=0; i<scoreText.Length; i++){
			scoreText[i].text = str;
		}
		// A negative index, the default, leaves the anchor where it is.
		if(localPosIndex >= 0){
			anchor.localPosition = localPos[localPosIndex];
		}
	}
}
