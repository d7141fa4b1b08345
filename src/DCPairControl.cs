/*
 * Shows a string-int pair's key and value in two Text fields.
 */
using UnityEngine;
using UnityEngine.UI;
public class DCPairControl : MonoBehaviour {
	public Text key;
	public Text val;
	public void init(DCStringIntPair pair){
		key.text = pair.key;
		val.text = pair.val.ToString();
	}
}
