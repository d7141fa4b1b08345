/*
 * Holds one player's saved progress and wallet: currency and medal values, clamped on write and
 * kept as ObscuredInt, plus per-mode season, stage and VS reward data, timestamps, flags and item
 * lists. Each clamped property stores its value and then passes it to a NonSerialized DCAction
 * field, so listeners attach at run time and are not saved. Mode-keyed getters and setters switch
 * on DCGameMode, and their parameterless overloads reuse recentGameMode. The item and season
 * lookups index their lists directly, so DataInit must have run on data that lacks them; it
 * creates missing lists and seeds base items and a first season per mode. Cost helpers test,
 * charge and credit bucks or coin through the clamping properties.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class UserData
{
    public int version;
    public double totalPlayTime;
    public string roomName;

    #region Bucks

    /// <summary>
    /// ObscuredInt, from the Anti-Cheat Toolkit, keeps the number obscured in memory and converts
    /// implicitly to and from int. SerializeField lets Unity save the private field.
    /// </summary>
    [SerializeField]
    ObscuredInt bucks;
    /// <summary>
    /// NonSerialized keeps the delegate out of saved data, so subscribers must attach again after
    /// each load.
    /// </summary>
    [System.NonSerialized]
    public DCAction<int> OnBucksChange;

    [SerializeField]
    ObscuredInt coin;
    [System.NonSerialized]
    public DCAction<int> OnCoinChange;

    [SerializeField]
    ObscuredInt license;
    [System.NonSerialized]
    public DCAction<int> OnLicenseChange;

    [SerializeField]
    ObscuredInt maxVsReward;
    [System.NonSerialized]
    public DCAction<int> OnMaxVsReward;

    /// <summary>
    /// Takes no argument. Each of the three medal setters raises it after its own per-mode event,
    /// so one handler can react to any medal change.
    /// </summary>
    [System.NonSerialized]
    public DCAction OnMedalScoreChange;

    [SerializeField]
    ObscuredInt medalScoreAirGun;
    [System.NonSerialized]
    public DCAction<int> OnMedalScoreAirGunChange;

    [SerializeField]
    ObscuredInt medalScoreShotgun;
    [System.NonSerialized]
    public DCAction<int> OnMedalScoreShotgunChaneg;

    [SerializeField]
    ObscuredInt medalScoreAirPistol;
    [System.NonSerialized]
    public DCAction<int> OnMedalScoreAirPistolChange;


    /// <summary>
    /// Holds item ids. EquipItem appends GameObject names, and GetEquippedItemOf returns the first
    /// entry whose ItemStatic type matches, so it relies on one entry per item type.
    /// </summary>
    public List<string> equippedItemList;
    public List<string> purchasedItemList;


    /// <summary>
    /// Reads return the plain value. Writes go through the clamp and then the change event, so
    /// spending or crediting through this property rather than the field keeps listeners in step.
    /// </summary>
    public int Bucks
    {
        get
        {
            return bucks;
        }
        set
        {
            // Negative results floor at 0. With 30 bucks, Bucks -= 50 computes -20, stores 0, and
            // listeners receive 0 rather than -20.
            bucks = Mathf.Max(value, 0);
            OnBucksChange.doAction(bucks);
        }
    }

    public int Coin
    {
        get
        {
            return coin;
        }
        set
        {
            coin = Mathf.Max(value, 0);
            OnCoinChange.doAction(coin);
        }
    }

    public int License
    {
        get
        {
            return license;
        }
        set
        {
            // License floors at 1 instead of 0, so setting 0 or -3 stores 1.
            license = Mathf.Max(value, 1);
            OnLicenseChange.doAction(license);
        }
    }

    public int MaxVsReward
    {
        get
        {
            return maxVsReward;
        }
        set
        {
            maxVsReward = Mathf.Max(value, 0);
            OnMaxVsReward.doAction(maxVsReward);
        }
    }

    public int MedalScoreAirGun
    {
        get
        {
            return medalScoreAirGun;
        }
        set
        {
            medalScoreAirGun = Mathf.Max(value, 0);
            // The per-mode event fires first, then the shared OnMedalScoreChange, and both run
            // after the store, so either handler sees the new value.
            OnMedalScoreAirGunChange.doAction(medalScoreAirGun);
            OnMedalScoreChange.doAction();
        }
    }

    public int MedalScoreShotgun
    {
        get
        {
            return medalScoreShotgun;
        }
        set
        {
            medalScoreShotgun = Mathf.Max(value, 0);
            OnMedalScoreShotgunChaneg.doAction(medalScoreShotgun);
            OnMedalScoreChange.doAction();
        }
    }

    public int MedalScoreAirPistol
    {
        get
        {
            return medalScoreAirPistol;
        }
        set
        {
            medalScoreAirPistol = Mathf.Max(value, 0);
            OnMedalScoreAirPistolChange.doAction(medalScoreAirPistol);
            OnMedalScoreChange.doAction();
        }
    }



    /// <summary>
    /// Maps a mode to its medal score through the properties. A mode other than the three listed
    /// returns 0.
    /// </summary>
    public int GetMedalScore(DCGameMode gameMode)
    {
        switch (gameMode)
        {
            case DCGameMode.AirGun:
                return MedalScoreAirGun;
            case DCGameMode.ShotGun:
                return MedalScoreShotgun;
            case DCGameMode.AirPistol:
                return MedalScoreAirPistol;
        }

        return 0;
    }

    /// <summary>
    /// Writes through the properties, so clamping and both events apply. Any other mode changes
    /// nothing.
    /// </summary>
    public void SetMedalScore(DCGameMode gameMode, int score)
    {
        switch (gameMode)
        {
            case DCGameMode.AirGun:
                MedalScoreAirGun = score;
                break;
            case DCGameMode.ShotGun:
                MedalScoreShotgun = score;
                break;
            case DCGameMode.AirPistol:
                MedalScoreAirPistol = score;
                break;
        }
    }

    #endregion





    /// <summary>
    /// Not clamped or obscured, unlike the currencies. It is written and announced through
    /// LastRandomBattleTime.
    /// </summary>
    double lastRandomBattleTime;
    [System.NonSerialized]
    public DCAction<double> OnLastRandomBattleTimeChange;

    double lastFreeBucksTime;
    [System.NonSerialized]
    public DCAction<double> OnLastFreeBucksTimeChange;

    /// <summary>
    /// The mode used by the parameterless season, stage, season-data and VS-reward overloads.
    /// </summary>
    public DCGameMode recentGameMode;

    public int recentAirgunSeasonNum;
    public int recentShotgungunSeasonNum;
    public int recentAirpistolSeasonNum;


    public int recentAirgunStageNum;
    public int recentShotgunStageNum;
    public int recentAirpistolStageNum;

    /// <summary>
    /// One season list per mode. DataInit ensures each list holds at least a season 0 entry.
    /// </summary>
    public List<SeasonData> airgunSeason;
    public List<SeasonData> shotgunSeason;
    public List<SeasonData> airpistolSeason;

    /// <summary>
    /// Running VS reward totals per mode, read through GetVSTotalReward and shown by the VS lobby.
    /// </summary>
    public ObscuredInt airgunVSTotalReward;
    public ObscuredInt shotgunVSTotalReward;
    public ObscuredInt airpistolVSTotalReward;

    [HideInNormalInspector]
    public double firstPlayTime;
    [HideInNormalInspector]
    public double lastAttendanceDate;
    [HideInNormalInspector]
    public double lastAttendanceDatePDT;

    /// <summary>
    /// Keys are stored after ObscuredString.EncryptDecrypt, so entries must be read and written
    /// only through GetFlag and SetFlag, which apply the same transform.
    /// </summary>
    public Dictionary<string, ObscuredInt> flag;

    /// <summary>
    /// Stores the value as given, with no floor, then passes it to the change event.
    /// </summary>
    public double LastRandomBattleTime
    {
        get
        {
            return lastRandomBattleTime;
        }
        set
        {
            lastRandomBattleTime = value;
            OnLastRandomBattleTimeChange.doAction(lastRandomBattleTime);
        }
    }

    public double LastFreeBucksTime
    {
        get
        {
            return lastFreeBucksTime;
        }
        set
        {
            lastFreeBucksTime = value;
            OnLastFreeBucksTimeChange.doAction(lastFreeBucksTime);
        }
    }

    /// <summary>
    /// Any mode outside the three listed returns season 0.
    /// </summary>
    public int GetRecentSeasonNum(DCGameMode gameMode)
    {
        switch (gameMode)
        {
            case DCGameMode.AirGun:
                return recentAirgunSeasonNum;
            case DCGameMode.ShotGun:
                return recentShotgungunSeasonNum;
            case DCGameMode.AirPistol:
                return recentAirpistolSeasonNum;
        }

        return 0;
    }

    /// <summary>
    /// Other modes are ignored.
    /// </summary>
    public void SetRecentSeasonNum(DCGameMode gameMode, int num)
    {
        switch (gameMode)
        {
            case DCGameMode.AirGun:
                recentAirgunSeasonNum = num;
                break;
            case DCGameMode.ShotGun:
                recentShotgungunSeasonNum = num;
                break;
            case DCGameMode.AirPistol:
                recentAirpistolSeasonNum = num;
                break;
        }
    }

    /// <summary>
    /// Resolves through recentGameMode, so changing that field redirects these reads and writes.
    /// </summary>
    public int GetRecentSeasonNum()
    {
        return GetRecentSeasonNum(recentGameMode);
    }

    public void SetRecentSeasonNum(int num)
    {
        SetRecentSeasonNum(recentGameMode, num);
    }

    /// <summary>
    /// Uses the same mapping as the season number: three fields, with 0 for any other mode.
    /// </summary>
    public int GetRecentStageNum(DCGameMode gameMode)
    {
        switch (gameMode)
        {
            case DCGameMode.AirGun:
                return recentAirgunStageNum;
            case DCGameMode.ShotGun:
                return recentShotgunStageNum;
            case DCGameMode.AirPistol:
                return recentAirpistolStageNum;
        }

        return 0;
    }

    public void SetRecentStageNum(DCGameMode gameMode, int num)
    {
        switch (gameMode)
        {
            case DCGameMode.AirGun:
                recentAirgunStageNum = num;
                break;
            case DCGameMode.ShotGun:
                recentShotgunStageNum = num;
                break;
            case DCGameMode.AirPistol:
                recentAirpistolStageNum = num;
                break;
        }
    }

    public int GetRecentStageNum()
    {
        return GetRecentStageNum(recentGameMode);
    }

    public void SetRecentStageNum(int num)
    {
        SetRecentStageNum(recentGameMode, num);
    }



    /// <summary>
    /// Returns the live list, not a copy, so callers that add seasons change this object. Any other
    /// mode gives null.
    /// </summary>
    public List<SeasonData> GetSeasonData(DCGameMode gameMode)
    {
        switch (gameMode)
        {
            case DCGameMode.AirGun:
                return airgunSeason;
            case DCGameMode.ShotGun:
                return shotgunSeason;
            case DCGameMode.AirPistol:
                return airpistolSeason;
        }

        return null;
    }

    public List<SeasonData> GetSeasonData()
    {
        return GetSeasonData(recentGameMode);
    }

    /// <summary>
    /// The ObscuredInt fields convert to int on return. Other modes give 0.
    /// </summary>
    public int GetVSTotalReward(DCGameMode gameMode)
    {
        switch (gameMode)
        {
            case DCGameMode.AirGun:
                return airgunVSTotalReward;
            case DCGameMode.ShotGun:
                return shotgunVSTotalReward;
            case DCGameMode.AirPistol:
                return airpistolVSTotalReward;
        }
        return 0;
    }

    public int GetVSTotalReward()
    {
        return GetVSTotalReward(recentGameMode);
    }

    /// <summary>
    /// Picks the stage to highlight in a season: the stage after the reference stage, or the
    /// reference stage itself when it is the last one.
    /// </summary>
    public int GetFocusStage(DCGameMode gameMode, int seasonNum)
    {
        List<SeasonData> seasonDatas = GetSeasonData(gameMode);

        // seasonNum indexes the list directly. An index outside the list throws
        // ArgumentOutOfRangeException, and a mode with no list throws on the null.
        List<StageData> stageDatas = seasonDatas[seasonNum].stageList;

        StageData lastStage = null;
        // When the requested season is not the one last played, the reference is the last playable
        // stage found by StageData. Otherwise it is the stage last played in that season.
        if (GetRecentSeasonNum(gameMode) != seasonNum)
        {
            lastStage = StageData.GetLastPlayableData(stageDatas);
        }
        else
        {
            lastStage = stageDatas[GetRecentStageNum(gameMode)];
        }

        // Example: with 10 stages, a reference stageNum of 4 gives 5, while 9 (Count - 1) stays 9,
        // so the result never passes the last stage.
        if (lastStage.stageNum < stageDatas.Count - 1)
        {
            return lastStage.stageNum + 1;
        }
        else
        {
            return lastStage.stageNum;
        }
    }


    /// <summary>
    /// Repairs new or older saves in place. Each step only adds what is missing, so calling it a
    /// second time changes nothing further.
    /// </summary>
    public void DataInit()
    {
        // These run first because the checks at the end call Contains on both item lists, which
        // these calls create when they are null.
        BasePurchasedItem();
        BaseEquippedItem();


        // Each mode gets a list and, when that list is empty, a first season built with number 0
        // and true, so GetSeasonData(mode)[0] exists afterwards.
        if (airgunSeason == null)
        {
            airgunSeason = new List<SeasonData>();
        }

        if (airgunSeason.Count == 0)
        {
            airgunSeason.Add(new SeasonData(DCGameMode.AirGun, 0, true));
        }


        if (shotgunSeason == null)
        {
            shotgunSeason = new List<SeasonData>();
        }

        if (shotgunSeason.Count == 0)
        {
            shotgunSeason.Add(new SeasonData(DCGameMode.ShotGun, 0, true));
        }


        if (airpistolSeason == null)
        {
            airpistolSeason = new List<SeasonData>();
        }

        if (airpistolSeason.Count == 0)
        {
            airpistolSeason.Add(new SeasonData(DCGameMode.AirPistol, 0, true));
        }


        // A save with non-empty lists skips the seeding above, so these two base ids are added
        // here when the purchase is missing and are equipped if not already equipped.
        if (!purchasedItemList.Contains("aPistol01"))
        {
            purchasedItemList.Add("aPistol01");
            if (!equippedItemList.Contains("aPistol01"))
                equippedItemList.Add("aPistol01");
        }

        if (!purchasedItemList.Contains("goggle01"))
        {
            purchasedItemList.Add("goggle01");
            if (!equippedItemList.Contains("goggle01"))
                equippedItemList.Add("goggle01");
        }
    }

    /// <summary>
    /// Seeds the eight base item ids only when the list is empty. A partly filled list is not
    /// topped up.
    /// </summary>
    void BasePurchasedItem()
    {
        if (purchasedItemList == null)
        {
            purchasedItemList = new List<string>();
        }

        if (purchasedItemList.Count == 0)
        {
            purchasedItemList.Add("aGun01");
            purchasedItemList.Add("sGun01");
            purchasedItemList.Add("aPistol01");
            purchasedItemList.Add("scope01");
            purchasedItemList.Add("glove01");
            purchasedItemList.Add("bullet01");
            purchasedItemList.Add("goggle01");
            purchasedItemList.Add("license01");
        }
    }

    /// <summary>
    /// Seeds the same eight ids as equipped, under the same empty-only rule.
    /// </summary>
    void BaseEquippedItem()
    {
        if (equippedItemList == null)
        {
            equippedItemList = new List<string>();
        }

        if (equippedItemList.Count == 0)
        {
            equippedItemList.Add("aGun01");
            equippedItemList.Add("sGun01");
            equippedItemList.Add("aPistol01");
            equippedItemList.Add("scope01");
            equippedItemList.Add("glove01");
            equippedItemList.Add("bullet01");
            equippedItemList.Add("goggle01");
            equippedItemList.Add("license01");
        }
    }


    /// <summary>
    /// Returns the stored value for id, or -1 when it was never set. The dictionary is created here
    /// when it is null.
    /// </summary>
    public int GetFlag(string id)
    {
        if (flag == null)
        {
            flag = new Dictionary<string, ObscuredInt>();
        }

        // The lookup key is the transformed id, which matches what SetFlag stores.
        if (flag.ContainsKey(ObscuredString.EncryptDecrypt(id)))
        {
            return flag[ObscuredString.EncryptDecrypt(id)];
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// Overwrites any earlier value. num defaults to 1, so after SetFlag(id), GetFlag(id) returns
    /// 1.
    /// </summary>
    public void SetFlag(string id, int num = 1)
    {
        if (flag == null)
        {
            flag = new Dictionary<string, ObscuredInt>();
        }

        flag[ObscuredString.EncryptDecrypt(id)] = num;
    }


    #region Checking cost

    /// <summary>
    /// Checks affordability without charging. Bucks and coin compare the balance to the amount,
    /// free always passes, and notAvailable or any other type fails. Example: 100 coin against a
    /// coin cost of 120 returns false.
    /// </summary>
    public bool IsExistCost(DCCost cost)
    {
        switch (cost.type)
        {
            case DCCostType.bucks:
                if (bucks >= cost.amount)
                {
                    return true;
                }
                break;
            case DCCostType.coin:
                if (coin >= cost.amount)
                {
                    return true;
                }
                break;
            case DCCostType.free:
                return true;
            case DCCostType.notAvailable:
                return false;
        }

        return false;
    }

    /// <summary>
    /// Runs the same test as IsExistCost, but on success it deducts through the property, which
    /// also raises the change event. On failure nothing is deducted and it returns false.
    /// </summary>
    public bool ConsumeCost(DCCost cost)
    {
        switch (cost.type)
        {
            case DCCostType.bucks:
                if (bucks >= cost.amount)
                {
                    // The check above keeps the result at or above 0, so the setter's clamp never
                    // masks a shortfall here.
                    Bucks -= cost.amount;
                    return true;
                }
                break;
            case DCCostType.coin:
                if (coin >= cost.amount)
                {
                    Coin -= cost.amount;
                    return true;
                }
                break;
            case DCCostType.free:
                return true;
            case DCCostType.notAvailable:
                return false;
        }

        return false;
    }

    /// <summary>
    /// Credits a reward. A null cost is ignored, and free or notAvailable add nothing. A negative
    /// amount subtracts, with the property flooring the balance at 0.
    /// </summary>
    public void AddCost(DCCost cost)
    {
        if (cost == null)
        {
            return;
        }

        switch (cost.type)
        {
            case DCCostType.bucks:
                Bucks += cost.amount;
                break;
            case DCCostType.coin:
                Coin += cost.amount;
                break;
            case DCCostType.free:
            case DCCostType.notAvailable:
                break;
        }
    }

    /// <summary>
    /// Credits the same way as the DCCost overload, for callers that hold only a type and an
    /// amount.
    /// </summary>
    public void AddCost(DCCostType type, int amount)
    {
        switch (type)
        {
            case DCCostType.bucks:
                Bucks += amount;
                break;
            case DCCostType.coin:
                Coin += amount;
                break;
            case DCCostType.free:
            case DCCostType.notAvailable:
                break;
        }
    }


    #endregion

    #region Attendance Reward

    /// <summary>
    /// Returns true once at least one whole day separates today's midnight from the stored day, so
    /// attendance counts once per calendar day. A never-set value of 0 maps to the OLE Automation
    /// base date, far in the past, so the first check passes.
    /// </summary>
    public bool CheckLastAttendanceDate()
    {
        System.DateTime lastData = System.DateTime.FromOADate(lastAttendanceDate);

        var diffDays = (System.DateTime.Today - lastData).TotalDays;

        if (diffDays >= 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Stores today's midnight, so the next check passes on the following calendar day, when the
    /// difference becomes exactly 1.
    /// </summary>
    public void UpdateLastAttendanceDate()
    {
        lastAttendanceDate = System.DateTime.Today.ToOADate();
     
    }

    #endregion

    #region item

    /// <summary>
    /// Returns the equipped id of a type, scanning in list order and taking the first match; a null
    /// list gives null. When nothing of that type is equipped, the base id is purchased if needed
    /// and equipped, so this read can change both lists.
    /// </summary>
    public string GetEquippedItemOf(DCItemType itemType)
    {
        if (equippedItemList == null)
        {
            return null;
        }

        for (int i = 0; i < equippedItemList.Count; i++)
        {
            // Each equipped id must be a key in ItemStatic.dict.
            if (ItemStatic.dict[equippedItemList[i]].itemType == itemType)
            {
                return equippedItemList[i];
            }
        }

        string baseItem = GetBaseItemOF(itemType);
        EmptyTypeItem(baseItem);

        return baseItem;
    }

    /// <summary>
    /// Gives a fixed base id per item type, and null for any other type.
    /// </summary>
    string GetBaseItemOF(DCItemType itemType)
    {
        switch (itemType)
        {
            case DCItemType.Airgun:
                return "aGun01";
            case DCItemType.Shotgun:
                return "sGun01";
            case DCItemType.Airpistol:
                return "aPistol01";
            case DCItemType.Scope:
                return "scope01";
            case DCItemType.Bullet:
                return "bullet01";
            case DCItemType.Goggle:
                return "goggle01";
            case DCItemType.Glove:
                return "glove01";
            case DCItemType.License:
                return "license01";
        }
        return null;
    }

    /// <summary>
    /// Adds to the purchased list only when the item is absent, but always appends to the equipped
    /// list. GetEquippedItemOf calls it only after finding no item of that type, which keeps one
    /// entry per type.
    /// </summary>
    void EmptyTypeItem(string item)
    {
        if (!purchasedItemList.Exists(x => x.Equals(item)))
        {
            purchasedItemList.Add(item);
        }

        equippedItemList.Add(item);
    }



    /// <summary>
    /// Returns the option value of the first equipped item whose option has the requested type;
    /// later matches are not added. A null list or no match gives 0.
    /// </summary>
    public float GetEquippedItemOptionOf(ItemOption.OptionType itemOptionType)
    {
        if (equippedItemList == null)
        {
            return 0;
        }

        for (int i = 0; i < equippedItemList.Count; i++)
        {
            if (ItemStatic.dict[equippedItemList[i]].itemOption.optionType == itemOptionType)
            {
                return ItemStatic.dict[equippedItemList[i]].itemOption.optionValue;
            }
        }

        return 0;
    }

    /// <summary>
    /// Replaces the current item of the same type, which may be the base item that
    /// GetEquippedItemOf just added, and appends the GameObject name of itemData as its id.
    /// Example: with aGun01 equipped, equipping an airgun object named X removes aGun01 and leaves
    /// X at the end of the list.
    /// </summary>
    public void EquipItem(ItemStatic itemData)
    {
        string previousItem = GetEquippedItemOf(itemData.itemType);
        if (!string.IsNullOrEmpty(previousItem))
        {
            equippedItemList.Remove(previousItem);
        }

        equippedItemList.Add(itemData.gameObject.name);
    }


    #endregion

}
