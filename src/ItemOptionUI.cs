/*
 * Shows one item bonus. A null or None option hides the anchor; otherwise the icon and translated
 * description come from ItemOptionStatic.dict, which must already hold that type or the lookup
 * throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemOptionUI : MonoBehaviour {
    public GameObject optionAnchor;
    public Image optionImage;
    public Text optionValueText;
    public Text optionDescText;

    private ItemOption itemOption;

    public void Init(ItemOption itemOption)
    {
        this.itemOption = itemOption;
        UpdateUI();
    }

    private void UpdateUI()
    {
        if(itemOption == null || itemOption.optionType == ItemOption.OptionType.None)
        {
            optionAnchor.SetActive(false);
        }
        else
        {
            optionAnchor.SetActive(true);

            optionImage.sprite = ItemOptionStatic.dict[itemOption.optionType].showcaseSprite;
            if (!optionImage.preserveAspect)
                optionImage.SetNativeSize();

            // P0 multiplies by 100 and rounds, and the plus sign is added only for positive
            // values: 0.15 gives +15%, and 0 gives 0%.
            optionValueText.text = string.Format("{0}{1:P0}",itemOption.optionValue<=0 ? string.Empty:"+", itemOption.optionValue);
            optionDescText.text = Localization.Get(ItemOptionStatic.dict[itemOption.optionType].descString);
        }
    }
}
