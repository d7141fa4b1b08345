/*
 * Drives a sprite-based circle gauge. SetUI caches the renderer's material, and UpdateCircle sends
 * fill and colour to it only when they differ from the last values sent.
 */
using UnityEngine;

public class SpriteCircleGauge : CircleGauge 
{
	public SpriteRenderer circleGaugeRanderer;
	private Material mat;
	
	public override void SetUI()
	{
		mat = circleGaugeRanderer.material;
	}
	
	public override void UpdateCircle (float time) 
	{
		// Does nothing until SetUI has cached the material.
		if(mat == null)
		{
			return;
		}
		
		if(oldfill != fillAmt)
		{
			mat.SetFloat("_Fill", fillAmt);
			oldfill = fillAmt;
		}
		if(oldcolor != colorAmt)
		{
			circleGaugeRanderer.color = Color.Lerp(colorStart, colorEnd, colorAmt);
			oldcolor = colorAmt;
		}
	}
}
