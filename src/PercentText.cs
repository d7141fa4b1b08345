using UnityEngine;
using UnityEngine.UI;

public class PercentText : MonoBehaviour {
	
	public Text percentText;		
	public int lowTextSize;
	public string prefix;
	float val;
	
	public float Val{
		get{ return val;}
		set{ 
			val = value;
			UpdateUI(val);
		}
	}
	
	/// <summary>
	/// With lowTextSize at 0 this uses the standard "p1" format. Otherwise it builds the text by
	/// hand and draws the percent sign and the decimal digit in the smaller size.
	/// </summary>
	void UpdateUI(float val){
		
		if(lowTextSize == 0){
			percentText.text = (string.IsNullOrEmpty(prefix) ? string.Empty : prefix) + val.ToString("p1");
		}else{
			float valPercent = val * 100f;
			int valPercentInt;
			if(val >= 0){
				valPercentInt = Mathf.FloorToInt(valPercent);
			}else{
				if(Mathf.FloorToInt(valPercent) < valPercent){
					valPercentInt = Mathf.FloorToInt(valPercent) + 1;
				}else{
					valPercentInt = Mathf.FloorToInt(valPercent);
				}
					
			}
			// The tenths digit comes from the distance to the integer part. 0.1234 gives 12.34,
			// which rounds to a digit of 3. A rounded 10 is carried over into the integer part.
			int valPercentDot = Mathf.RoundToInt( Mathf.Abs(valPercent - valPercentInt)  * 10f);
			if(valPercentDot == 10){
				valPercentDot = 0;
				valPercentInt += val >= 0 ? 1 : -1;
			}

			if(valPercentDot > 0){
				percentText.text = (string.IsNullOrEmpty(prefix) ? string.Empty : prefix) + string.Format("{0}.<size={1}>{2}%</size>", valPercentInt, lowTextSize, valPercentDot);
			}else{
				percentText.text = (string.IsNullOrEmpty(prefix) ? string.Empty : prefix) + string.Format("{0}<size={1}>%</size>", valPercentInt, lowTextSize);
			}
		}
		
	}
		
}
