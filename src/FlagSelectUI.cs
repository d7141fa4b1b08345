/*
 * Opens the flag list at the saved flag: reads its enum index, scrolls that flag's row into view,
 * and calls Init on each slot with its index. Clicks return as SelectFlag, which stores the new
 * code, re-highlights the old and new slots and raises "flagCode". Closing saves the settings.
 */
using UnityEngine;

public class FlagSelectUI : MonoBehaviour {
    public FlagSelectSlot[] flagSelect;
    public Transform scrollAnchor;
    int oldSelectNum = 0;
    void OnEnable()
    {
		if(DataClass.Instance==null||!StartFlag.isStart)
		{
			return;
		}

        oldSelectNum = (int)System.Enum.Parse(typeof(FlagCodeEnum), SettingData.Instance.nationFlagCode);

        // Three flags per row, 104 units apart, clamped to 658..2648, e.g. index 50 gives 16*104 =
        // 1664, and index 4 gives 104, which is raised to 658.
        float yValue = Mathf.Clamp((oldSelectNum / 3) * 104f, 658, 2648);

        scrollAnchor.localPosition = new Vector3(0, yValue, 0);

        UpdateUI();

    }

    void OnDisable()
    {
        SettingData.Instance.SaveSetting();
    }

    void UpdateUI()
    {
        for (int loop = 0; loop < flagSelect.Length; loop++)
        {
            flagSelect[loop].Init(this.gameObject, loop);
        }
    }

    private void SelectFlag(int selectNum)
    {
        if (selectNum != oldSelectNum)
        {
            SettingData.Instance.nationFlagCode = ((FlagCodeEnum)selectNum).ToString();
            // Slot indices equal enum values, so flagSelect needs an entry for every selectable
            // code.
            flagSelect[oldSelectNum].UpdateUI();
            flagSelect[selectNum].UpdateUI();
            oldSelectNum = selectNum;
            SettingData.Instance.OnSettingChange.doAction("flagCode");
        }
    }

}
