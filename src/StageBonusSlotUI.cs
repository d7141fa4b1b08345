/*
 * Draws a bonus stage slot grey with info tab 0 when the stage is missing or locked, and amber
 * with tab 1 when it is playable.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageBonusSlotUI : StageSlotUI 
{
	public DCTab infoTab;
	public Image buttonImage;
	
	public override void UpdateUI()
	{
		if(stageData == null || stageData.isPlayable == false)
		{
			buttonImage.color = new Color(0.6f, 0.6f, 0.6f, 1);
			infoTab.TabSelect(0);
		}
		else
		{
			buttonImage.color = new Color(1, 0.75f, 0.03f, 1);
			infoTab.TabSelect(1);
		}
	}
}
