// Dialogs, shops and ads (issue 4): each job tried through the game's own classes, with the
// prefab and scene objects of that job built here as the prefab or scene would hold them.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Every test begins with World.Start. The tests that check persistence keep the folder it returns
/// and pass it back to World.Start at the end, so the game restarts on the same save and the test
/// can read back what was written.
/// </summary>
public class DialogTests
{
	// --- what the prefabs and scenes hold ---

	internal static T Add<T>(GameObject parent, string name) where T : Component
	{
		// The object is created active. If parent is active, the component's Awake runs inside
		// AddComponent. Under an inactive parent it waits until that parent is activated.
		GameObject go = new GameObject(name);
		// worldPositionStays false keeps the local transform at its defaults under the parent.
		go.transform.SetParent(parent.transform, false);
		return go.AddComponent<T>();
	}

	// An object whose inspector fields are set before it wakes; the caller activates it.
	internal static GameObject Inactive(string name)
	{
		// Unity delays Awake and OnEnable for components added to an inactive object. The builders
		// below can therefore fill every field first and then call SetActive(true).
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	// Prefabs are assets: they wait under an inactive holder and come out active when copied.
	internal static GameObject Asset(string name)
	{
		// Each asset gets its own new holder. The asset stays activeSelf while being inactive in
		// the hierarchy, so FindObjectOfType skips it and only finds the copies.
		GameObject holder = Inactive("assets");
		GameObject go = new GameObject(name);
		go.transform.SetParent(holder.transform, false);
		return go;
	}

	// A prefab in PrefabProvider's list, as the scene's list holds it.
	internal static void Prefab(string name, Action<GameObject> build)
	{
		GameObject prefab = Asset(name);
		build(prefab);
		// The current array is copied and the new prefab appended, so earlier entries keep their
		// order. Registering the same name twice adds a second entry rather than replacing the
		// first.
		List<GameObject> list = new List<GameObject>(PrefabProvider.Instance.prefabObject) { prefab };
		PrefabProvider.Instance.prefabObject = list.ToArray();
	}

	static Button[] TwoButtons(GameObject go, out Text[] labels)
	{
		// labels[i] is created under buttons[i], so index 0 and index 1 pair a button with its own
		// label.
		Button[] buttons = { Add<Button>(go, "button0"), Add<Button>(go, "button1") };
		labels = new Text[] { Add<Text>(buttons[0].gameObject, "label"), Add<Text>(buttons[1].gameObject, "label") };
		return buttons;
	}

	static void DialogueParts(GameObject go, Dialogue dlg)
	{
		dlg.titleText = Add<Text>(go, "title");
		dlg.iconImage = Add<Image>(go, "icon");
		dlg.messageText = Add<Text>(go, "message");
		// buttonTexts is filled through the out parameter, so it matches buttons index for index.
		dlg.buttons = TwoButtons(go, out dlg.buttonTexts);
	}

	static DCCostControl CostControl(GameObject go)
	{
		// The icon and amount text sit under the cost object. The tests read amountText to check
		// the price shown, for example "100" or "300".
		DCCostControl cost = Add<DCCostControl>(go, "cost");
		cost.costType = Add<Image>(cost.gameObject, "icon");
		cost.amountText = Add<Text>(cost.gameObject, "amount");
		return cost;
	}

	internal static void RegisterDlg()
	{
		// This adds the plain "dlg" prefab. NotEnoughCredit, the shop and the unlock flows open
		// their Dialogue copies from it.
		Prefab("dlg", go => DialogueParts(go, go.AddComponent<Dialogue>()));
	}

	static T Open<T>() where T : Component
	{
		// FindObjectOfType returns one active instance and ignores the inactive prefab. When two
		// dialogs of the same type are open, which one comes back is not fixed.
		T dlg = Object.FindObjectOfType<T>();
		Assert.NotNull(dlg);
		return dlg;
	}

	static void Press(Button button)
	{
		// Listeners run synchronously. The frame step after them lets a close done with Destroy,
		// which Unity completes at the end of the frame, take effect before the caller checks
		// FindObjectOfType.
		button.onClick.Invoke();
		World.Frames(1);
	}

	// A tab that its owner selects (no selection of its own on waking).
	internal static DCTab Tab(GameObject parent, string name)
	{
		DCTab tab = Add<DCTab>(parent, name);
		tab.startType = DCTab.StartType.DontInit;
		return tab;
	}

	static CreditShopUI CreditShop()
	{
		// The shop is built inactive and stays that way. It is registered with GameObjectProvider
		// under its object name "creditShop", the same key StartupObject uses in the currency
		// test.
		GameObject go = Inactive("creditShop");
		CreditShopUI shop = go.AddComponent<CreditShopUI>();
		shop.btnTab = Tab(go, "btnTab");
		shop.creditTab = Tab(go, "creditTab");
		shop.freeAdBucksRewardText = Add<Text>(go, "freeReward");
		// There are six price labels, each filled before the shop wakes.
		shop.InappCost = new Text[6];
		for (int i = 0; i < 6; i++)
		{
			shop.InappCost[i] = Add<Text>(go, "cost" + i);
		}
		GameObjectProvider.Instance.InsertObject(go);
		return shop;
	}

	static string SaveOf(string path)
	{
		// The tests check whether this file exists to tell whether a save happened. For example,
		// cancelling the exit dialog leaves no file.
		return Path.Combine(path, "userData.bytes");
	}

	// --- the jobs ---

	[Fact]
	public void ExitDialogClosesOnCancelAndSavesAndQuitsOnQuit()
	{
		string path = World.Start();
		SceneManager.LoadScene("title");
		World.Frames(1);
		// Bucks is set to 30 before the quit so the restart at the end can confirm the value was
		// saved.
		DataClass.Instance.userData.Bucks = 30;

		GameControl.Instance.PopAppExitDialogue();
		// Button 1 cancels: the dialog closes and no save file is written.
		Press(Open<DlgButtonUI>().buttons[1]);
		Assert.Null(Object.FindObjectOfType<DlgButtonUI>());
		Assert.False(File.Exists(SaveOf(path)));

		// The back key sends button 1 too; then the dialog opens again and quits on button 0.
		GameControl.Instance.PopAppExitDialogue();
		Open<DlgButtonUI>().gameObject.SendMessage("ButtonActSelect", 1);
		World.Frames(1);
		GameControl.Instance.PopAppExitDialogue();
		Press(Open<DlgButtonUI>().buttons[0]);
		// Button 0 saves at once. The quit request only follows after the 1.5 seconds of simulated
		// time.
		Assert.True(File.Exists(SaveOf(path)));
		Assert.False(PlayerLoop.QuitRequested);
		World.Seconds(1.5f);
		Assert.True(PlayerLoop.QuitRequested);

		// Restarting on the same folder loads the save written by the quit, so Bucks reads 30
		// again.
		World.Start(path);
		Assert.Equal(30, DataClass.Instance.userData.Bucks);
	}

	[Fact]
	public void NotEnoughCreditOpensTheCurrencyShopOnBuyOnly()
	{
		World.Start();
		RegisterDlg();
		// The currency shop has to exist inactive before the dialog's buy button can open it.
		CreditShopUI shop = CreditShop();

		NotEnoughCredit.PopNotEnoughDlg(DCCostType.bucks);
		Dialogue dlg = Open<Dialogue>();
		Assert.Equal(Localization.Get("notEnoughBucks"), dlg.messageText.text);
		Assert.Equal(Localization.Get("buy"), dlg.buttonTexts[0].text);
		// Button 1 closes the dialog and leaves the shop inactive.
		Press(dlg.buttons[1]);
		Assert.Null(Object.FindObjectOfType<Dialogue>());
		Assert.False(shop.gameObject.activeSelf);

		// The same entry point also accepts a DCCost. Here it is a coin cost of 10, and buying
		// then opens the shop with creditTab at index 1.
		NotEnoughCredit.PopNotEnoughDlg(new DCCost(DCCostType.coin, 10));
		Press(Open<Dialogue>().buttons[0]);
		Assert.True(shop.gameObject.activeSelf);
		Assert.Equal(1, shop.creditTab.GetCurrentTab());
		Assert.Empty(PlayerLoop.Errors);
	}

	/// <summary>
	/// These arrays are parallel, both of length 8: baseItems[i] has the type baseTypes[i].
	/// </summary>
	static readonly string[] baseItems = { "aGun01", "sGun01", "aPistol01", "scope01", "glove01", "bullet01", "goggle01", "license01" };
	static readonly DCItemType[] baseTypes = { DCItemType.Airgun, DCItemType.Shotgun, DCItemType.Airpistol, DCItemType.Scope, DCItemType.Glove, DCItemType.Bullet, DCItemType.Goggle, DCItemType.License };

	// The item catalogue the scene holds: the base items and one more air gun for 100 bucks.
	internal static void ItemCatalogue()
	{
		GameObject catalogue = new GameObject("items");
		// The loop runs one pass past the arrays. On i == 8 it builds "aGun02", an Airgun costing
		// 100 bucks, while every base item is free.
		for (int i = 0; i <= baseItems.Length; i++)
		{
			string itemName = i < baseItems.Length ? baseItems[i] : "aGun02";
			ItemStatic item = Add<ItemStatic>(catalogue, itemName);
			item.itemType = i < baseItems.Length ? baseTypes[i] : DCItemType.Airgun;
			item.itemName = itemName;
			item.cost = i < baseItems.Length ? new DCCost(DCCostType.free) : new DCCost(DCCostType.bucks, 100);
			item.showcasePrefabPath = "showcase/" + itemName;
			// Each item's showcase prefab is registered under its showcasePrefabPath before
			// MakeList reads the catalogue.
			Resources.Register(item.showcasePrefabPath, Asset(itemName));
		}
		// MakeList runs after every ItemStatic exists, so the list holds all nine.
		ItemStatic.MakeList();
	}

	internal static ShopUI Shop()
	{
		// Every inspector field is assigned while the object is inactive. ShopUI only wakes at
		// SetActive(true), after all of them are set.
		GameObject go = Inactive("shop");
		ShopUI shop = go.AddComponent<ShopUI>();
		shop.itemNameText = Add<Text>(go, "name");
		// equipMark, licenseLock, optionAnchor and otherTab are new root objects rather than
		// children of the shop.
		shop.equipMark = new GameObject("equipMark");
		shop.itemShowcaseAnim = Add<Animator>(go, "showcase");
		shop.itemShowcaseAnchor = new Transform[] { Add<RectTransform>(go, "out"), Add<RectTransform>(go, "in") };
		shop.licenseLockObj = new GameObject("licenseLock");
		shop.licenseLockImage = Add<Image>(go, "licenseImage");
		shop.licenseLockNumStringText = Add<Text>(go, "licenseText");
		shop.optionUI = Add<ItemOptionUI>(go, "option");
		shop.optionUI.optionAnchor = new GameObject("optionAnchor");
		shop.otherTabBtn = new GameObject("otherTab");
		shop.otherTabImage = Add<Image>(go, "otherTabImage");
		shop.otherTabNameText = Add<Text>(go, "otherTabName");
		shop.btnTab = Tab(go, "btnTab");
		shop.cost = CostControl(go);
		shop.adBtnTab = Tab(go, "adBtnTab");
		shop.prevButton = Add<Button>(go, "prev");
		shop.nextButton = Add<Button>(go, "next");
		shop.itemTypeTab = Add<DCSelect>(go, "typeTab");
		go.SetActive(true);
		return shop;
	}

	[Fact]
	public void ShopBuysWithEnoughBucksRefusesWithTooFewAndEquips()
	{
		string path = World.Start();
		RegisterDlg();
		ItemCatalogue();
		UserData user = DataClass.Instance.userData;
		ShopUI shop = Shop();

		// Next moves from aGun01 to aGun02. btnTab 0 with a cost of "100" is the state where the
		// item can be bought.
		shop.ButtonAct_Next();
		Assert.Equal(0, shop.btnTab.GetCurrentTab());
		Assert.Equal("100", shop.cost.amountText.text);
		// With 0 bucks the purchase is refused and the not-enough-bucks dialog opens.
		shop.ButtonAct_BuyItem();
		Assert.Equal(Localization.Get("notEnoughBucks"), Open<Dialogue>().messageText.text);
		Assert.DoesNotContain("aGun02", user.purchasedItemList);

		user.Bucks = 150;
		// 150 - 100 = 50 is left. The new gun is owned and equipped, and btnTab changes to 2.
		shop.ButtonAct_BuyItem();
		Assert.Equal(50, user.Bucks);
		Assert.Contains("aGun02", user.purchasedItemList);
		Assert.Equal("aGun02", user.GetEquippedItemOf(DCItemType.Airgun));
		Assert.Equal(2, shop.btnTab.GetCurrentTab());

		// Back on aGun01, which is owned but not equipped, btnTab reads 1. Equipping it moves the
		// Airgun slot back and the tab to 2.
		shop.ButtonAct_Prev();
		Assert.Equal(1, shop.btnTab.GetCurrentTab());
		shop.ButtonAct_EquipItem();
		Assert.Equal("aGun01", user.GetEquippedItemOf(DCItemType.Airgun));
		Assert.Equal(2, shop.btnTab.GetCurrentTab());

		World.Start(path);
		Assert.Equal(50, DataClass.Instance.userData.Bucks);
		Assert.Contains("aGun02", DataClass.Instance.userData.purchasedItemList);
	}

	[Fact]
	public void CurrencyShopGivesBucksForVideosCoinsForBucksAndFreeBucksAfterCooldown()
	{
		string path = World.Start();
		UserData user = DataClass.Instance.userData;
		// A PurchaseHandler object is created for the shop's buttons.
		new GameObject("PurchaseHandler").AddComponent<PurchaseHandler>();
		GameObject timerObj = Inactive("freeBucksTimer");
		FreeAdBucksTimerUI timer = timerObj.AddComponent<FreeAdBucksTimerUI>();
		timer.timerText = Add<Text>(timerObj, "time");
		timer.timeGauge = Add<Image>(timerObj, "gauge");
		timer.timerTab = Tab(timerObj, "tab");
		// The timer is activated only after its text, gauge and tab are assigned.
		timerObj.SetActive(true);
		CreditShopUI shop = CreditShop();
		// This opens the inactive credit shop by its registered name. The frame step lets it run
		// its startup.
		GameObjectProvider.Instance.StartupObject("creditShop", "bucks");
		World.Frames(1);

		try
		{
			// No video ready: no bucks, no free bucks, and the cooldown does not start.
			ADSController.VideoReady = false;
			shop.ButtonAct_GetBucks(1);
			shop.ButtonAct_GetFreeAdBucks();
			Assert.Equal(0, user.Bucks);
			Assert.Equal(0, timer.GetRemainTime());
			ADSController.VideoReady = true;

			shop.ButtonAct_GetBucks(1);
			// One bucks video adds 500.
			Assert.Equal(500, user.Bucks);

			shop.ButtonAct_GetCoins(1);
			// Coin pack 1 trades 10 bucks for 1000 coins, 500 to 490.
			Assert.Equal(490, user.Bucks);
			Assert.Equal(1000, user.Coin);
			// Pack 3 changes neither balance with 490 bucks and 1000 coins.
			shop.ButtonAct_GetCoins(3);
			Assert.Equal(490, user.Bucks);
			Assert.Equal(1000, user.Coin);

			shop.ButtonAct_GetFreeAdBucks();
			// The free ad gives 5 bucks, 490 to 495, and starts a cooldown above 100. A second
			// request during the cooldown adds nothing.
			Assert.Equal(495, user.Bucks);
			Assert.True(timer.GetRemainTime() > 100);
			shop.ButtonAct_GetFreeAdBucks();
			Assert.Equal(495, user.Bucks);
		}
		finally
		{
			ADSController.VideoReady = true;
		}

		World.Start(path);
		Assert.Equal(495, DataClass.Instance.userData.Bucks);
		Assert.Equal(1000, DataClass.Instance.userData.Coin);
	}

	static SeasonSlotUI SeasonSlot(DCGameMode mode, int seasonNum)
	{
		GameObject go = Inactive("seasonSlot");
		SeasonSlotUI slot = go.AddComponent<SeasonSlotUI>();
		slot.btnImage = Add<Image>(go, "btn");
		slot.seasonImage = Add<Image>(go, "season");
		slot.seasonNumText = Add<Text>(go, "num");
		slot.infoTab = Tab(go, "info");
		slot.seasonNumDisplayObj = new GameObject("numDisplay");
		// The slot is activated before Init, so Init runs on an awake component.
		go.SetActive(true);
		slot.Init(mode, seasonNum);
		return slot;
	}

	[Fact]
	public void SeasonUnlocksInItsOwnModeForItsCost()
	{
		string path = World.Start();
		RegisterDlg();
		Prefab("dlg-unlockSeason", go => {
			DlgUnlockSeason dlg = go.AddComponent<DlgUnlockSeason>();
			dlg.seasonImage = Add<Image>(go, "season");
			dlg.seasonNumText = Add<Text>(go, "num");
			dlg.costControl = CostControl(go);
			dlg.buttons = TwoButtons(go, out dlg.buttonTexts);
		});
		// The season catalogue the scene holds: three shotgun seasons.
		GameObject catalogue = new GameObject("seasons");
		for (int i = 0; i < 3; i++)
		{
			SeasonStatic season = Add<SeasonStatic>(catalogue, "shotgunSeason0" + (i + 1));
			season.gameMode = DCGameMode.ShotGun;
			season.showcaseSpriteName = "showcase-" + season.name;
			// All three shotgun seasons cost 300 bucks to unlock.
			season.unlockCost = new DCCost(DCCostType.bucks, 300);
		}
		SeasonStatic.MakeList();
		UserData user = DataClass.Instance.userData;
		// The saved recent mode is AirGun. The unlock must still act on the ShotGun seasons passed
		// to the slot.
		Assert.Equal(DCGameMode.AirGun, user.recentGameMode);

		// A season two ahead only gets a notice with one button.
		SeasonSlot(DCGameMode.ShotGun, 2).ButtonAct_SelectSingle();
		Dialogue notice = Open<Dialogue>();
		Assert.Equal(Localization.Get("unlockSeason2"), notice.messageText.text);
		Assert.False(notice.buttons[1].gameObject.activeSelf);
		Assert.False(notice.iconImage.gameObject.activeSelf);
		Press(notice.buttons[0]);

		SeasonSlotUI slot = SeasonSlot(DCGameMode.ShotGun, 1);
		Assert.Equal(0, slot.infoTab.GetCurrentTab());
		slot.ButtonAct_SelectSingle();
		DlgUnlockSeason unlock = Open<DlgUnlockSeason>();
		// The number shown is one more than the season index passed to Init: index 1 shows "2".
		Assert.Equal("2", unlock.seasonNumText.text);
		Assert.Equal("300", unlock.costControl.amountText.text);
		Press(unlock.buttons[0]);
		Assert.Equal(Localization.Get("notEnoughBucks"), Open<Dialogue>().messageText.text);
		// A refused unlock leaves the shotgun list at its single season.
		Assert.Single(user.GetSeasonData(DCGameMode.ShotGun));

		user.Bucks = 300;
		slot.ButtonAct_SelectSingle();
		Press(Open<DlgUnlockSeason>().buttons[0]);
		// 300 - 300 = 0. The shotgun list grows to two entries while the air gun list stays at
		// one.
		Assert.Equal(0, user.Bucks);
		Assert.Equal(2, user.GetSeasonData(DCGameMode.ShotGun).Count);
		Assert.Single(user.GetSeasonData(DCGameMode.AirGun));

		World.Start(path);
		// The second shotgun season is read back as playable after the restart.
		Assert.True(DataClass.Instance.userData.GetSeasonData(DCGameMode.ShotGun)[1].isPlayable);
	}

	static ChangeRivalSlotUI RivalSlot(ChangeRivalUI activator, int index)
	{
		GameObject go = Inactive("rivalSlot" + index);
		ChangeRivalSlotUI slot = go.AddComponent<ChangeRivalSlotUI>();
		// vsRewardIndex selects the tier within AppData's cost arrays. Tier 1 costs 1000 coins.
		slot.activator = activator;
		slot.vsRewardIndex = index;
		slot.rewardText = Add<Text>(go, "reward");
		slot.rewardTab = Tab(go, "tab");
		go.SetActive(true);
		return slot;
	}

	[Fact]
	public void VersusRewardTierUnlocksForItsCost()
	{
		string path = World.Start();
		RegisterDlg();
		Prefab("dlgCost", go => {
			DialogueCost dlg = go.AddComponent<DialogueCost>();
			DialogueParts(go, dlg);
			dlg.costControl = CostControl(go);
		});
		// An AppData that already exists is reused and only its cost arrays are replaced.
		AppData app = AppData.Instance != null ? AppData.Instance : new GameObject("AppData").AddComponent<AppData>();
		app.matchRewardCost = new DCCost[] { new DCCost(DCCostType.coin, 100), new DCCost(DCCostType.coin, 500), new DCCost(DCCostType.coin, 2000) };
		app.vsRewardUnlockCost = new DCCost[] { new DCCost(DCCostType.free), new DCCost(DCCostType.coin, 1000), new DCCost(DCCostType.coin, 5000) };
		UserData user = DataClass.Instance.userData;
		ChangeRivalUI rivals = new GameObject("changeRival").AddComponent<ChangeRivalUI>();
		ChangeRivalSlotUI tier1 = RivalSlot(rivals, 1), tier2 = RivalSlot(rivals, 2);
		// Before any unlock, each tier's tab shows its own index.
		Assert.Equal(1, tier1.rewardTab.GetCurrentTab());
		Assert.Equal(2, tier2.rewardTab.GetCurrentTab());

		// Tier 2 opens no dialog while tier 1 is still locked.
		tier2.ButtonAct_Unlock();
		Assert.Null(Object.FindObjectOfType<DialogueCost>());
		tier1.ButtonAct_Unlock();
		DialogueCost dlg = Open<DialogueCost>();
		Assert.Equal("1000", dlg.costControl.amountText.text);
		Press(dlg.buttons[0]);
		Assert.Equal(Localization.Get("notEnoughCoin"), Open<Dialogue>().messageText.text);
		Assert.Equal(0, user.MaxVsReward);

		user.Coin = 1200;
		tier1.ButtonAct_Unlock();
		Press(Open<DialogueCost>().buttons[0]);
		// 1200 - 1000 = 200 coins. MaxVsReward becomes 1, and both tabs drop by one: tier 1 to 0,
		// tier 2 to 1.
		Assert.Equal(200, user.Coin);
		Assert.Equal(1, user.MaxVsReward);
		Assert.Equal(0, tier1.rewardTab.GetCurrentTab());
		Assert.Equal(1, tier2.rewardTab.GetCurrentTab());

		World.Start(path);
		Assert.Equal(1, DataClass.Instance.userData.MaxVsReward);
	}

	[Fact]
	public void AttendanceGiftComesOnceADay()
	{
		World.Start();
		// The gift's prefab is registered under the path the provider entry points to, so the
		// provider can load it by name.
		Resources.Register("ui/attendanceGift", Asset("attendanceGift"));
		// A scene's provider adds its entries to the shared table as it wakes.
		GameObject providerObj = Inactive("resources");
		DCResourceProvider provider = providerObj.AddComponent<DCResourceProvider>();
		provider.resourcesList = new List<DCResourceProvider.ResourceEntity> {
			new DCResourceProvider.ResourceEntity { name = "attendanceGift", path = "ui/attendanceGift", type = DCResourceProvider.ResourceType.GameObject } };
		providerObj.SetActive(true);
		UserData user = DataClass.Instance.userData;

		// The first call of the day adds 10 bucks and opens a copy of the gift. A second call the
		// same day adds nothing.
		GameControl.Instance.CheckAndPopAttendanceGift();
		Assert.Equal(10, user.Bucks);
		Assert.NotNull(GameObject.Find("attendanceGift(Clone)"));
		GameControl.Instance.CheckAndPopAttendanceGift();
		Assert.Equal(10, user.Bucks);

		// The last date is stored as an OLE Automation date. Setting it to yesterday makes the
		// next call pay again: 10 + 10 = 20.
		user.lastAttendanceDate = DateTime.Today.AddDays(-1).ToOADate();
		GameControl.Instance.CheckAndPopAttendanceGift();
		Assert.Equal(20, user.Bucks);
	}

	[Fact]
	public void DoubleCostShowsItsSavedAmountOnACommaDecimalDevice()
	{
		World.Start();
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		try
		{
			// The amount is created under en-US and shown under de-DE, where the comma is the
			// decimal separator. 2.75 is expected to display rounded as "3".
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-US");
			DCDoubleCost saved = new DCDoubleCost(DCCostType.bucks, 2.75);
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			DCCostControl cost = CostControl(new GameObject("price"));
			cost.CostDouble = saved;
			Assert.Equal("3", cost.amountText.text);
		}
		finally
		{
			// CurrentCulture belongs to the running thread. It is restored so later tests format
			// numbers as before.
			System.Globalization.CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void BucksCounterCountsToTheNewBalance()
	{
		World.Start();
		GameObject go = Inactive("credit");
		CreditUI credit = go.AddComponent<CreditUI>();
		// DCNumberCounting sits on the same object as the Text the test reads.
		credit.bucksNum = Add<Text>(go, "bucks").gameObject.AddComponent<DCNumberCounting>();
		go.SetActive(true);
		Text label = credit.bucksNum.GetComponent<Text>();
		World.Seconds(1);
		Assert.Equal("0", label.text);

		DataClass.Instance.userData.Bucks = 1000;
		World.Seconds(0.25f);
		// Partway through the count, the label may use a thousands separator, so parsing allows
		// one. The value must lie strictly between 0 and 1000.
		int shown = int.Parse(label.text, System.Globalization.NumberStyles.AllowThousands);
		Assert.InRange(shown, 1, 999);
		World.Seconds(1);
		// The finished count uses the current culture's N0 format, for example "1,000" under
		// en-US.
		Assert.Equal(1000.ToString("N0"), label.text);

		DataClass.Instance.userData.Bucks = 400;
		// A lower balance also counts down to its exact value. "400" needs no separator.
		World.Seconds(1);
		Assert.Equal("400", label.text);
	}
}
