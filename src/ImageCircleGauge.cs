/*
 * Drives a UI Image from the CircleGauge base values: fillAmt sets the image's fill, and colorAmt
 * blends its colour between colorStart and colorEnd.
 */
using UnityEngine.UI;

public class ImageCircleGauge : CircleGauge
{
    public Image circleGaugeImg;

    public override void UpdateCircle(float time)
    {
        // circle
        if (oldfill != fillAmt)
        {
            circleGaugeImg.fillAmount = fillAmt;
            oldfill = fillAmt;
        }

        // color
        if (oldcolor != colorAmt)
        {
            circleGaugeImg.color = UnityEngine.Color.Lerp(colorStart, colorEnd, colorAmt);
            oldcolor = colorAmt;
        }
    }
}
