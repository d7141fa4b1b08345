/*
 * A serializable pair of a bonus kind and its amount, where None means no bonus.
 */
using UnityEngine;
using System;
[Serializable]
public class ItemOption {

    public enum OptionType
    {
        None,
        TimeScale,
        barrelScale,
        Stability,
        Zoom,
        slowScale,
        TimeScale2,
        Zoom2,
    }

    public OptionType optionType;
    /// <summary>
    /// A fraction that the UI shows as a percentage, so 0.1 reads +10%.
    /// </summary>
    public float optionValue;
}
