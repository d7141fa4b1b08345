/*
 * Shows a qualifying stage slot. Locked slots are grey; playable ones get the mode's colour, the
 * stage's number within the match and one star per cleared mission.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageQualifySlotUI : StageSlotUI 
{
	public DCTab infoTab;
	public Image buttonImage;
	public Text stageNumText;
	public GameObject[] missionStarObj;
	
	public override void UpdateUI()
	{
		if(stageData == null || stageData.isPlayable == false)
		{
			buttonImage.color = new Color(0.6f, 0.6f, 0.6f, 1);
			infoTab.TabSelect(0);
		}
		else
		{
			infoTab.TabSelect(1);
			buttonImage.color =  AppData.Instance.GetStageBtnColor(gameMode);
			
			// E.g. step 3 gives 4, reduced to 3, the same as step 2; step 4 gives 5, reduced to 4.
			int gameplayNum = stageNum % DCConst.matchSize + 1;
			if(gameplayNum > 3)
			{
				gameplayNum--;
			}
			
			stageNumText.text = gameplayNum.ToString();
			
			for(int i=0; i<missionStarObj.Length; i++)
			{
				// Star i follows mission flag i, so missionClearFlag needs at least as many
				// entries as there are star objects.
				missionStarObj[i].SetActive(stageData.missionClearFlag[i]);
			}
		}
	}
}
