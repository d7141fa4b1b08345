/*
 * Each instance registers itself in a shared static table keyed by its option type, which supplies
 * the icon and localization key that ItemOptionUI reads. The first instance for a type wins, and
 * an object hides itself as soon as it is enabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemOptionStatic : MonoBehaviour {

    public static Dictionary<ItemOption.OptionType, ItemOptionStatic> dict;

    public ItemOption.OptionType optionType;
    public Sprite showcaseSprite;
    public string descString;

    void Awake()
    {
        if (!StartFlag.isStart)
            return;
        if(dict == null)
        {
            dict = new Dictionary<ItemOption.OptionType, ItemOptionStatic>();
        }
        
        if(!dict.ContainsKey(optionType))
        {
            dict.Add(optionType, this);
        }
    }

	void OnEnable () {
        gameObject.SetActive(false);
	}
}
