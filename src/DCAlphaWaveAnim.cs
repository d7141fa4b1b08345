/*
 * Tints UI images along a travelling wave: at most once per interval, each image gets a colour
 * between downColor (curve 0) and upColor (curve 1) sampled from alphaCurve.
 */
using UnityEngine;
using UnityEngine.UI;

public class DCAlphaWaveAnim : MonoBehaviour {
    public Image[] spriteArray;
    public AnimationCurve alphaCurve;
    public Color upColor;
    public Color downColor;
    public float animSpeed;
    public float interval;

    private float startTime;
    private float intervalTimer;

    void OnEnable() {
        startTime = Time.time;
        intervalTimer = Time.time + interval;
    }
    
    // Update is called once per frame
    void Update () {
        if (Time.time > intervalTimer) {
            intervalTimer = Time.time + interval;
            
            float t = (Time.time - startTime) * animSpeed;
            for (int i = 0; i < spriteArray.Length; i++) {
                // Image i samples the curve at i/count plus elapsed time times speed, so 4 images
                // at t=0.5 sample 0.5, 0.75, 1.0 and 1.25; the curve's wrap mode decides values
                // past its last key.
                spriteArray[i].color = Color.Lerp(downColor, upColor, alphaCurve.Evaluate(i / (float)spriteArray.Length + t));
            }
        }        
	}
}
