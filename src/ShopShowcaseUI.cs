/*
 * Forwards a DisableDisappearItem call from this object to the linked ShopUI.
 */
using UnityEngine;

// ReSharper disable once CheckNamespace
public class ShopShowcaseUI : MonoBehaviour 
{
    public ShopUI shopUI;
    
    public void DisableDisappearItem()
    {
        shopUI.DisableDisappearItem();
    }
}
