/*
 * Maps a position against rangeStart..rangeEnd to an integer percentage. Below the range it gives
 * beforeValue, inside the range a linear blend from startValue to endValue, and at or past
 * rangeEnd it gives afterValue.
 */
using UnityEngine;

[System.Serializable]
public class DCRangeValue{
	public int beforeValue;
	public int startValue;
	public int endValue;
	public int afterValue;
	
	public int rangeStart;
	public int rangeEnd;
	
	public DCRangeValue(){
		beforeValue=100;
		startValue=100;
		endValue=100;
		afterValue=100;
		
		rangeStart=0;
		rangeEnd=0;
	}
	
	public DCRangeValue(int b, int f, int t, int a, int s, int e){
		beforeValue = b;
		startValue = f;
		endValue = t;
		afterValue = a;
		
		rangeStart = s;
		rangeEnd = e;
	}
	
	public int getCurrentValue(float rangeVal){
		if(rangeVal < rangeStart){
			return beforeValue;
		}else if(rangeVal>=rangeStart && rangeVal<rangeEnd){
			// Example: range 10..20, values 0..100, rangeVal 15 gives t = 0.5 and 50. The int cast
			// truncates fractions.
			return (int)Mathf.Lerp(startValue, endValue, rangeEnd!=rangeStart ? (rangeVal-rangeStart)/(rangeEnd-rangeStart) : 0);
		}else{
			return afterValue;
		}
	}
	/// <summary>
	/// Same choice as getCurrentValue, but the value is divided by 100 without truncation, so 150
	/// becomes 1.5.
	/// </summary>
	public float getCurrentRatio(float rangeVal){
		if(rangeVal < rangeStart){
			return beforeValue/100f;
		}else if(rangeVal>=rangeStart && rangeVal<rangeEnd){
			return Mathf.Lerp(startValue, endValue, rangeEnd!=rangeStart ? (rangeVal-rangeStart)/(rangeEnd-rangeStart) : 0)/100f;
		}else{
			return afterValue/100f;
		}
	}
}
