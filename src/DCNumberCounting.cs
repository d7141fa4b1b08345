using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on a Text and counts its number from the one shown to each new value over a short time.
/// </summary>
public class DCNumberCounting : MonoBehaviour {

	public Text numText;
	public float duration = 0.5f;
	public int step = 10;

	long shownVal;

	public int Val {
		set {
			if (numText == null)
				numText = GetComponent<Text>();
			DCAnimation.AddCountAnim(gameObject, shownVal, value, step, duration, true, (num) => {
				shownVal = num;
				numText.text = num.ToString("N0");
			}, null);
		}
	}
}
