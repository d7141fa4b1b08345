/*
 * Steps an Image through spriteSeq as a curve of speed-scaled time since enable runs from 0 to 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class DCImageSeqAnim : MonoBehaviour 
{
	public float animSpeed=1;
	public Sprite[] spriteSeq;
	public AnimationCurve animCurve;
	public Image imgSprite;
	private float startTime;
	
	void OnEnable()
	{
		startTime = Time.time;
	}
	void Update () 
	{
		float t = animCurve.Evaluate((Time.time-startTime)*animSpeed);
		// For example, 0.5 with 4 sprites gives index 2; values outside 0..1 clamp to the first or
		// last sprite.
		imgSprite.sprite = spriteSeq[Mathf.Clamp(Mathf.FloorToInt(t*spriteSeq.Length),0,spriteSeq.Length-1)];
		imgSprite.SetNativeSize();
	}
}
