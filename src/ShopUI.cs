/*
 * Drives the shop screen for one item category at a time. ChangeTab picks the category's item list
 * and a starting page, and ChangePage and the prev/next buttons move through that list. UpdateUI
 * then redraws the name, showcase model, licence lock, option panel, companion tab and button
 * states from the current item and the shared user data. The fields itemList, currentPage,
 * itemData and itemName describe the shown item and must all be set before UpdateUI runs. The buy,
 * equip and ad-unlock buttons change user data and then call UpdateUI so the buttons follow the
 * new state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ShopUI : MonoBehaviour
{
    public Text itemNameText;
    public GameObject equipMark;
    public Animator itemShowcaseAnim;
    /// <summary>
    /// Index 1 holds the model on display and index 0 the outgoing model during a swap, so the
    /// array needs at least two entries.
    /// </summary>
    public Transform[] itemShowcaseAnchor;

    // license lock image
    public GameObject licenseLockObj;
    public Image licenseLockImage;
    public Text licenseLockNumStringText;

    public ItemOptionUI optionUI;

    public GameObject otherTabBtn;
    public Image otherTabImage;
    public Text otherTabNameText;

    public DCTab btnTab;
    public DCCostControl cost;

    public DCTab adBtnTab;

    public Button prevButton;
    public Button nextButton;

    // INTERNAL
    string itemName;
    ItemStatic itemData;

    List<ItemStatic> itemList;
    public DCItemType currentItemType;
    int currentPage;
    /// <summary>
    /// Remembered page per category; -1 means the category has not been visited since the screen
    /// was enabled.
    /// </summary>
    Dictionary<DCItemType, int> selectPageDict;

    // 보여줄 다른 모형 종류를 나타낸다
    public Sprite airgunShowcaseSprite;
    public Sprite shotgunShowcaseSprite;
    public Sprite scopeShowcaseSprite;
    public Sprite bulletShowcaseSprite;
    public Sprite airPistolShowcaseSprite;
    public Sprite goggleShowcaseSprite;

    public DCSelect itemTypeTab;

    void OnEnable()
    {
        // The dictionary is rebuilt on every enable, so each reopening starts again from the
        // equipped items.
        selectPageDict = new Dictionary<DCItemType, int>();
        selectPageDict.Add(DCItemType.Airgun, -1);
        selectPageDict.Add(DCItemType.Shotgun, -1);
        selectPageDict.Add(DCItemType.Scope, -1);
        selectPageDict.Add(DCItemType.Bullet, -1);
        selectPageDict.Add(DCItemType.Glove, -1);
        selectPageDict.Add(DCItemType.License, -1);
        selectPageDict.Add(DCItemType.Airpistol, -1);
        selectPageDict.Add(DCItemType.Goggle, -1);

        // Uses currentItemType as it was left from the last time the screen was open, or as set in
        // the inspector.
        ChangeTab(currentItemType);
    }

    void OnDisable() 
    {
    }    

    void PreloadShowcase()
    {
        for (int i = 0; i < ItemStatic.list.Count; i++)
        {
            DCResources.Load<GameObject>(ItemStatic.list[i].showcasePrefabPath, "show");
        }
    }

    void UnloadShowcase()
    {
        DCResources.UnloadTagSet("show");
    }


    void ChangeTab(DCItemType itemType)
    {
        currentItemType = itemType;
        var userData = DataClass.Instance.userData;
        itemList = ItemStatic.GetList(itemType);
        int prevPage = currentPage;
        // On the first visit it starts on the equipped item of this type, or on the list's first
        // item if none is equipped. The list must then be non-empty, and the name must be a key of
        // ItemStatic.dict.
        if (selectPageDict[itemType] == -1)
        {
            itemName = userData.GetEquippedItemOf(itemType);
            if (string.IsNullOrEmpty(itemName))
            {
                itemName = itemList[0].gameObject.name;
            }
            currentPage = itemList.IndexOf(ItemStatic.dict[itemName]);
            itemData = ItemStatic.dict[itemName];
        }
        else
        {
            currentPage = selectPageDict[itemType];
            itemData = itemList[selectPageDict[itemType]];
            itemName = itemData.gameObject.name;
        }
        // Storing the page means switching away and back lands on the same item.
        selectPageDict[itemType] = currentPage;

        // The old model is moved aside before UpdateUI fills the display anchor with the new one,
        // and the "up" clip plays from its start.
        SwapShowcase();
        itemShowcaseAnim.Play("up", 0, 0);
        UpdateUI();
    }

    void ChangePage(int page)
    {
        currentPage = page;
        selectPageDict[currentItemType] = currentPage;
        itemData = itemList[page];
        itemName = itemList[page].gameObject.name;     

        UpdateUI();
    }

    public void DisableDisappearItem()
    {
        // Empties the anchor that holds the outgoing model placed there by SwapShowcase.
        itemShowcaseAnchor[0].Clear();
    }

    void UpdateUI(int direction = 0)
    {
        UserData userData = DataClass.Instance.userData;

        itemNameText.text = Localization.Get(itemData.itemName);
        equipMark.SetActive(userData.equippedItemList.Contains(itemName));

        // The showcase prefab is loaded by path on every redraw, including the refreshes after
        // buying or equipping.
        itemShowcaseAnchor[1].FillObject(Resources.Load<GameObject>(itemData.showcasePrefabPath));

        // At either end of the list the matching arrow is disabled, and with a single item both
        // are.
        prevButton.interactable = currentPage > 0;
        nextButton.interactable = currentPage < itemList.Count - 1;

        // The lock shows while the player's licence is below the item's requirement. The sprite
        // name pads the level to two digits, and the message shows limitLicense + 1, so a stored
        // requirement of 2 uses "license-02" and displays 3.
        if (userData.License < itemData.limitLicense)
        {
            licenseLockObj.SetActive(true);
            licenseLockImage.sprite = SpriteProvider.Instance.GetSprite("license-" + itemData.limitLicense.ToString("00"));
            licenseLockNumStringText.text = string.Format(Localization.Get("licenseRequire"),
                           itemData.limitLicense + 1);
        }
        else
        {
            licenseLockObj.SetActive(false);
        }


        optionUI.Init(itemData.itemOption);

        // The companion tab offers the paired category: airgun and scope, shotgun and bullet, and
        // airpistol and goggle point at each other. Gloves and licences have no pair and hide the
        // button.
        switch (itemData.itemType)
        {
            case DCItemType.Airgun:
                otherTabBtn.SetActive(true);
                otherTabImage.sprite = scopeShowcaseSprite;
                otherTabNameText.text = Localization.Get("scope");
                otherTabImage.SetNativeSize();
                break;
            case DCItemType.Shotgun:
                otherTabBtn.SetActive(true);
                otherTabImage.sprite = bulletShowcaseSprite;
                otherTabNameText.text = Localization.Get("bullet");
                otherTabImage.SetNativeSize();
                break;
            case DCItemType.Airpistol:
                otherTabBtn.SetActive(true);
                otherTabImage.sprite = goggleShowcaseSprite;
                otherTabNameText.text = Localization.Get("goggle");
                otherTabImage.SetNativeSize();
                break;
            case DCItemType.Scope:
                otherTabBtn.SetActive(true);
                otherTabImage.sprite = airgunShowcaseSprite;
                otherTabNameText.text = Localization.Get("aGun");
                otherTabImage.SetNativeSize();
                break;
            case DCItemType.Bullet:
                otherTabBtn.SetActive(true);
                otherTabImage.sprite = shotgunShowcaseSprite;
                otherTabNameText.text = Localization.Get("sGun");
                otherTabImage.SetNativeSize();
                break;
            case DCItemType.Goggle:
                otherTabBtn.SetActive(true);
                otherTabImage.sprite = airPistolShowcaseSprite;
                otherTabNameText.text = Localization.Get("airPistol");
                otherTabImage.SetNativeSize();
                break;
            default:
                otherTabBtn.SetActive(false);
                break;
        }

        // Main button index is 2 when the item is owned and equipped and 1 when it is owned only
        // (licences pass -1 instead). It is 0 when the item is not owned, and only in that case is
        // the price set.
        if (userData.equippedItemList.Contains(itemName) && userData.purchasedItemList.Contains(itemName))
            btnTab.TabSelect(2);
        else if (userData.purchasedItemList.Contains(itemName))
            btnTab.TabSelect(currentItemType == DCItemType.License ? -1 : 1);
        else
        {
            btnTab.TabSelect(0);
            cost.Cost = itemData.cost;
        }

        // Ad button index is -1 when the item has no ad unlock or is already equipped. Otherwise
        // it is 0 until the item's "-AdFree" flag becomes positive, and 1 after that.
        if (itemData.isAdFreeAvailable)
        {
            if (userData.equippedItemList.Contains(itemName))
            {
                adBtnTab.TabSelect(-1);
            }
            else
            {
                adBtnTab.TabSelect(userData.GetFlag(itemName + "-AdFree") <= 0 ? 0 : 1);
            }
        }
        else
        {
            adBtnTab.TabSelect(-1);
        }

        // Highlights the top category tab; each paired category shares its partner's index.
        switch (itemData.itemType)
        {
            case DCItemType.Airgun:
            case DCItemType.Scope:
                itemTypeTab.Select(0, false);
                break;
            case DCItemType.Shotgun:
            case DCItemType.Bullet:
                itemTypeTab.Select(2, false);
                break;
            case DCItemType.Airpistol:
            case DCItemType.Goggle:
                itemTypeTab.Select(1, false);
                break;
            case DCItemType.Glove:
                itemTypeTab.Select(3, false);
                break;
            case DCItemType.License:
                itemTypeTab.Select(4, false);
                break;
        }
    }

    public void ButtonAct_Back()
    {
        if (GameControl.Instance == null)
            return;

        // Inside the PlayMaker "shop" state the FSM returns to whatever state came before it;
        // otherwise a BACK event is sent for the current state to handle.
        if (GameControl.Instance.fsm.ActiveStateName == "shop")
        {
            GameControl.Instance.fsm.Fsm.GotoPreviousState();
        }
        else
        {
            GameControl.Instance.fsm.SendEvent("BACK");
        }
    }

    public void TabSelect_Airgun()
    {
        ChangeTab(DCItemType.Airgun);
    }

    public void TabSelect_Shotgun()
    {
        ChangeTab(DCItemType.Shotgun);
    }

    public void TabSelect_AirPistol()
    {
        ChangeTab(DCItemType.Airpistol);
    }

    public void TabSelect_Glove()
    {
        ChangeTab(DCItemType.Glove);
    }

    public void TabSelect_License()
    {
        ChangeTab(DCItemType.License);
    }

    /// <summary>
    /// Switches to the paired category shown on the companion tab. For gloves and licences nothing
    /// happens, which matches the hidden button.
    /// </summary>
    public void TabSelect_Other()
    {
        switch (currentItemType)
        {
            case DCItemType.Airgun:
                ChangeTab(DCItemType.Scope);
                break;
            case DCItemType.Scope:
                ChangeTab(DCItemType.Airgun);
                break;
            case DCItemType.Shotgun:
                ChangeTab(DCItemType.Bullet);
                break;
            case DCItemType.Bullet:
                ChangeTab(DCItemType.Shotgun);
                break;
            case DCItemType.Airpistol:
                ChangeTab(DCItemType.Goggle);
                break;
            case DCItemType.Goggle:
                ChangeTab(DCItemType.Airpistol);
                break;
        }
    }

    void SwapShowcase()
    {
        // Empties anchor 0, then moves the current model from anchor 1 into it and resets its
        // local position and scale, so the outgoing animation starts from the anchor origin.
        // Nothing moves while anchor 1 is empty.
        if (itemShowcaseAnchor[1].childCount > 0)
        {
            Transform previousShowcase = itemShowcaseAnchor[1].GetChild(0);
            itemShowcaseAnchor[0].Clear();
            previousShowcase.SetParent(itemShowcaseAnchor[0]);
            previousShowcase.localPosition = Vector3.zero;
            previousShowcase.localScale = Vector3.one;
        }
    }

    public void ButtonAct_Next()
    {
        currentPage += 1;
        // Past the last item the page is clamped and no slide plays, but ChangePage still
        // refreshes the same item. For example, with 5 items page 4 becomes 5 and clamps back to
        // 4.
        if (currentPage >= itemList.Count)
        {
            currentPage = itemList.Count - 1;
        }
        else
        {
            SwapShowcase();
            itemShowcaseAnim.Play("right", 0, 0);
        }

        ChangePage(currentPage);
    }

    public void ButtonAct_Prev()
    {
        currentPage -= 1;
        // Below page 0 the page clamps back to 0 with no slide, mirroring ButtonAct_Next.
        if (currentPage < 0)
        {
            currentPage = 0;
        }
        else
        {
            SwapShowcase();
            itemShowcaseAnim.Play("left", 0, 0);
        }
        ChangePage(currentPage);
    }

    public void ButtonAct_BuyItem()
    {
        UserData userData = DataClass.Instance.userData;
        // Does nothing for free items and for items already owned.
        if (itemData == null || itemData.cost.type == DCCostType.free || userData.purchasedItemList.Contains(itemName))
            return;

        // Repeats the licence lock shown by UpdateUI, this time as a toast message.
        if (userData.License < itemData.limitLicense)
        {
            ToasterMessage.Instance.SetSimpleMessage(
                string.Format(Localization.Get("licenseRequire"),
                    itemData.limitLicense + 1),
                string.Empty);
            return;
        }

        // When ConsumeCost returns true the price is paid. The item is then owned and equipped at
        // once, any ad-unlock flag is cleared, and user data is saved after the UI refresh.
        if (userData.ConsumeCost(itemData.cost))
        {
            DCUtility.soundPopAtOrigin("buy");
            userData.purchasedItemList.Add(itemName);
            userData.EquipItem(itemData);

            if (userData.GetFlag(itemName + "-AdFree") > 0)
                userData.SetFlag(itemName + "-AdFree", 0);

            // For licences the page index is the licence level, so buying page 3 raises License to
            // 3 if it was lower and never lowers it.
            if (currentItemType == DCItemType.License)
                if (userData.License < currentPage)
                    userData.License = currentPage;

            UpdateUI();
            DataClass.Instance.SaveUserData();
        }
        else
        {
            // When the price cannot be paid, a dialog for that cost is shown and nothing is
            // changed.
            NotEnoughCredit.PopNotEnoughDlg(itemData.cost);
        }
    }

    public void ButtonAct_EquipItem()
    {
        UserData userData = DataClass.Instance.userData;
        // Works only when the item is owned and not already equipped.
        if (itemData == null || userData.equippedItemList.Contains(itemName) || !userData.purchasedItemList.Contains(itemName))
            return;

        userData.EquipItem(itemData);
        UpdateUI();
    }

    public void ButtonAct_AdFreeGet()
    {
        UserData userData = DataClass.Instance.userData;
        // Skips items without an ad unlock and items already owned.
        if (itemData == null || !itemData.isAdFreeAvailable || userData.purchasedItemList.Contains(itemName))
            return;

        GetAdReward();
    }

    void GetAdReward()
    {
        UserData userData = DataClass.Instance.userData;
        // Sets the item's "-AdFree" flag to 1 and equips the item; unlike a purchase, this does
        // not add it to purchasedItemList.
        userData.SetFlag(itemName + "-AdFree", 1);
        userData.EquipItem(itemData);

        UpdateUI();
    }

    public void ButtonAct_EquipAdFreeItem()
    {
        UserData userData = DataClass.Instance.userData;
        // Re-equips an item unlocked by ad for as long as its flag stays positive.
        if (userData.GetFlag(itemName + "-AdFree") <= 0)
            return;

        userData.EquipItem(itemData);
        UpdateUI();
    }
}
