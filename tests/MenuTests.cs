/*
 * xUnit tests for the menu, shop and unlock screens, built on the Scene base. MakeCover lays out
 * the main menu under an inactive root and then activates it, so every behaviour wakes with its
 * fields already set. The cover field keeps that menu for the test that called MakeCover. Scene
 * loads are observed through Application.loadedLevelName, and purchases and ads through the SDK
 * instance's paid, adReady and lastBilledKey. Saved state is checked through data and PlayerPrefs.
 * A panel counts as shown at a localScale of exactly one, and a message is the newest Text named
 * InfoWindow.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.Common;
using WelbeVel.MoreGames;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : Scene
{
    /// <summary>
    /// Set by MakeCover; each test that uses it calls MakeCover first.
    /// </summary>
    Cover cover;

    /// <summary>The main menu, laid out inactive and then woken, as a scene load does.</summary>
    void MakeCover()
    {
        GameObject scene = new GameObject("Scene");
        // AddComponent wakes a behaviour only on an active object. The root therefore starts
        // inactive, so Cover's Awake waits until all its fields are filled.
        scene.SetActive(false);
        cover = Make<Cover>("Cover", scene.transform);
        // Cover starts at scale zero so that Shown can tell whether its UITween opened it.
        cover.gameObject.AddComponent<UITween>().transform.localScale = Vector3.zero;
        cover.sound = Make<Toggle>("Sound", scene.transform);
        cover.music = Make<Toggle>("Music", scene.transform);
        cover.LockFreemodeImage = new GameObject("FreeLocked");
        cover.nomalFreemodeImage = new GameObject("Free");
        cover.hardModeLockStateItem.Add(new GameObject("HardLocked"));
        cover.hardModeUnlockStateItem.Add(new GameObject("Hard"));
        cover.hardModeUnlockPanel = MakePanel();
        Make<UITween>("Setting", scene.transform).transform.localScale = Vector3.zero;
        Make<UITween>("FreeModePanel", scene.transform).transform.localScale = Vector3.zero;
        // Activating the root wakes every behaviour under it, and the step then runs their first
        // frame.
        scene.SetActive(true);
        Engine.Step();
    }

    /// <summary>
    /// Shown means a localScale of exactly one. Find returns only active objects, so an inactive or
    /// missing name throws a NullReferenceException here.
    /// </summary>
    static bool Shown(string name) => GameObject.Find(name).transform.localScale == Vector3.one;

    static UnlockTypePanel MakePanel()
    {
        UnlockTypePanel panel = Make<UnlockTypePanel>("Panel");
        // Reflection gives each public GameObject field a new object named after the field, and
        // each Text field a Text of its own. Fields of other types keep their defaults.
        foreach (FieldInfo field in typeof(UnlockTypePanel).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(panel, new GameObject(field.Name));
            }
            else if (field.FieldType == typeof(Text))
            {
                field.SetValue(panel, Make<Text>(field.Name));
            }
        }
        return panel;
    }

    /// <summary>
    /// The key names the unlock kinds; for example, CoinDollar offers coin and dollar. The usd
    /// value 1.99 shows as $1.99.
    /// </summary>
    static GDEUnLockItemData Item(string key, int coin = 0, int gold = 0) =>
        new GDEUnLockItemData { unlockType = new GDEUnlockTypeData { Key = key }, coin = coin, gold = gold, usd = "1.99", purchaseId = "unlock" };

    /// <summary>
    /// FindObjectsOfType keeps creation order, so Last picks the newest InfoWindow, which holds the
    /// message from the latest action.
    /// </summary>
    static string LastInfo() => Object.FindObjectsOfType<Text>().Last(t => t.name == "InfoWindow").text;

    [Fact]
    public void CoverAwakeShowsModeLocksAndStartSetsToggles()
    {
        // Music is muted before the cover exists, so Start must turn its music toggle off while
        // sound stays on.
        SoundSetting.MusicMuted = true;
        MakeCover();
        Assert.True(cover.LockFreemodeImage.activeSelf && cover.hardModeLockStateItem[0].activeSelf);
        Assert.False(cover.nomalFreemodeImage.activeSelf || cover.hardModeUnlockStateItem[0].activeSelf);
        Assert.True(Shown("Cover"));
        Assert.True(cover.sound.isOn);
        Assert.False(cover.music.isOn);
    }

    [Fact]
    public void CoverSettingsOpenCloseAndMute()
    {
        MakeCover();
        // OnSetting toggles the panel, while OnCloseSetting only hides it.
        cover.OnSetting();
        Assert.True(Shown("Setting"));
        cover.OnSetting();
        Assert.False(Shown("Setting"));
        cover.OnSetting();
        cover.OnCloseSetting();
        Assert.False(Shown("Setting"));
        cover.OnSetting();
        Assert.True(Shown("Setting"));
        // Turning both toggles off mutes the mixer and the playlists and records both states in
        // SoundSetting.
        cover.OnSound(false);
        cover.OnMusic(false);
        Assert.True(SoundSetting.MixerMuted && MasterAudio.MixerMuted && SoundSetting.MusicMuted && MasterAudio.PlaylistsMuted);
    }

    [Fact]
    public void CoverPlayLoadsFirstLevelThenGarageThroughLoading()
    {
        MakeCover();
        // Playing goes to the Loading scene with nowModeLevel 1, and Loading then opens ingameDay
        // for that first level.
        cover.OnPlayer();
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal(1, Main.Sington().nowModeLevel);
        Make<Loading>();
        Engine.Step();
        Assert.Equal("ingameDay", Application.loadedLevelName);
        // The load destroyed the cover, but destroyed only flags the object, so its methods still
        // run. The second play goes through Loading to the Garage.
        Assert.False(cover);
        cover.OnPlayer();
        Make<Loading>();
        Engine.Step();
        Assert.Equal("Garage", Application.loadedLevelName);
        // Help loads directly, with no Loading scene in between.
        cover.OnHelp();
        Assert.Equal("Help", Application.loadedLevelName);
    }

    [Fact]
    public void CoverFreeModeIsBoughtThenPlayed()
    {
        MakeCover();
        cover.OnFreeMode();
        Assert.True(Shown("FreeModePanel"));
        // The first buy bills FreeModeKey_6 but is not paid, so free mode stays locked. Once paid,
        // the same call hides the panel and swaps the lock images.
        cover.OnRealMoneyBuy();
        Assert.Equal("FreeModeKey_6", ZallalinSDK.Instance().lastBilledKey);
        Assert.True(cover.LockFreemodeImage.activeSelf);
        ZallalinSDK.Instance().paid = true;
        cover.OnRealMoneyBuy();
        Assert.False(Shown("FreeModePanel"));
        Assert.True(cover.nomalFreemodeImage.activeSelf);
        Assert.False(cover.LockFreemodeImage.activeSelf);
        // The first OnFreeMode after unlocking only sets isFirstFree. The second clears it, saves
        // IsFreeMode as 1 and goes through Loading to the Garage.
        cover.OnFreeMode();
        Assert.True(Main.Sington().isFirstFree);
        cover.OnFreeMode();
        Assert.False(Main.Sington().isFirstFree);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFreeMode"));
        Make<Loading>();
        Engine.Step();
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void CoverHardModeUnlocksThroughThePanel()
    {
        MakeCover();
        data.money = 100;
        cover.hardModeUnlockPanel.unLockItem = Item("Coin", coin: 60);
        // Paying 60 coins takes money from 100 to 40, unlocks hard mode, enters it and starts
        // loading.
        cover.hardModeUnlockPanel.UnLockByCashBuy();
        Assert.Equal(40, data.money);
        Assert.True(data.hardModeUnlock && data.inHardMode);
        Assert.True(cover.hardModeUnlockStateItem[0].activeSelf);
        Assert.False(cover.hardModeLockStateItem[0].activeSelf);
        Assert.Equal("Loading", Application.loadedLevelName);
        data.hardModeUnlock = false;
        // Posting CheckHardModeUnlock makes the cover read the flag again, so it shows the lock
        // once the flag is cleared.
        NotificationCenter.DefaultCenter.PostNotification(cover, "CheckHardModeUnlock");
        Assert.True(cover.hardModeLockStateItem[0].activeSelf);
    }

    [Fact]
    public void UnlockPanelShowsOnlyTheKindsOfTheKeyAndMasksWhenUnlocked()
    {
        UnlockTypePanel panel = MakePanel();
        GDEGoodsData car = new GDEGoodsData { unLockItem = Item("CoinDollar", coin: 500) };
        // Key CoinDollar shows only the coin and dollar roots, without masks, priced at 500 and
        // $1.99.
        panel.SetUnlockData(car);
        Assert.True(panel.coinUnlockRoot.activeSelf && panel.dollarUnlockRoot.activeSelf);
        Assert.False(panel.watchUnlockRoot.activeSelf || panel.giftUnlockRoot.activeSelf || panel.goldUnlockRoot.activeSelf);
        Assert.False(panel.coinUnlockMaskRoot.activeSelf);
        Assert.Equal("500", panel.coinPriceText.text);
        Assert.Equal("$1.99", panel.dollarPrice.text);
        car.isunlock = true;
        // Once the car is unlocked, every kind is masked and the list of kinds is hidden.
        panel.SetUnlockData(car);
        Assert.True(panel.unlockTypeMaskRoot.activeSelf && panel.coinUnlockMaskRoot.activeSelf && panel.goldUnlockMaskRoot.activeSelf);
        Assert.False(panel.unlockTypesRoot.activeSelf);
    }

    [Fact]
    public void UnlockPanelPaysBillsShowsAdsOrOpensTheGift()
    {
        UnlockTypePanel panel = MakePanel();
        int unlocked = 0;
        // The callback counts unlocks, and key CoinGold allows coin at 50 or gold at 5.
        panel.SetUnlockType(Item("CoinGold", coin: 50, gold: 5), () => unlocked++);
        data.money = 40;
        data.gold = 5;
        // Forty coins fall short of 50, so coin buying fails. Five gold pays exactly and leaves 0,
        // so a second gold buy fails while money stays at 40.
        panel.UnLockByCashBuy();
        Assert.Equal("Not enough coins!?", LastInfo());
        panel.UnLockByGoldBuy();
        Assert.Equal(1, unlocked);
        panel.UnLockByGoldBuy();
        Assert.Equal("Not enough golds!", LastInfo());
        Assert.Equal(new[] { 40, 0 }, new[] { data.money, data.gold });
        // Unpaid and with no ad ready, neither the purchase nor the ad unlocks, and the ad reports
        // no video. Once both are ready, each unlocks once, bringing the count to 3.
        panel.UnLockByPurchassItem();
        panel.UnLockByWatchAd();
        Assert.StartsWith("No video", LastInfo());
        Assert.Equal(1, unlocked);
        ZallalinSDK.Instance().paid = ZallalinSDK.Instance().adReady = true;
        panel.UnLockByPurchassItem();
        panel.UnLockByWatchAd();
        Assert.Equal(3, unlocked);
        TopBarW topBar = Make<TopBarW>("TopBar");
        topBar.firstPurchase = Make<FirstPurchaseControl>("FirstPurchase");
        topBar.firstPurchase.gameObject.SetActive(false);
        // The gift path opens the top bar's first-purchase offer.
        panel.UnLockByOnGift();
        Assert.True(topBar.firstPurchase.gameObject.activeSelf);
    }

    [Fact]
    public void UnlockPanelStaticHelpers()
    {
        Button button = Make<Button>();
        GameObject other = new GameObject();
        // Null entries are skipped, and ToggleOjectActive also takes components and switches their
        // objects.
        UnlockTypePanel.ToggleOjectActive(new List<GameObject> { other, null }, false);
        UnlockTypePanel.ToggleButtonInteractable(new List<Button> { button, null }, false);
        Assert.False(other.activeSelf || button.interactable);
        UnlockTypePanel.ToggleOjectActive(new List<Button> { button }, false);
        Assert.False(button.gameObject.activeSelf);
        // A static method has no target, so its text shows null target, and a null delegate gives
        // null Action. An instance method shows the target's ToString (name and full type) and
        // then the method name.
        Assert.Equal(" -> null target --> Reset -- ", UnlockTypePanel.GetActionInfo(new Action(Engine.Reset)));
        Assert.Equal(" null Action", UnlockTypePanel.GetActionInfo((Action<int>)null));
        Assert.Equal("QuitDialog (ExitGame) --> No -- ", UnlockTypePanel.GetActionInfo(Make<ExitGame>("QuitDialog").No));
        GDEGoodsData car = new GDEGoodsData { unLockItem = { info = "A car" } };
        // Without a showName, the name falls back to the unlock item's info.
        Assert.Equal("A car", UnlockTypePanel.GetShowName(car));
        car.showName = "Bus";
        Assert.Equal("Bus", UnlockTypePanel.GetShowName(car));
        // GetUsdPrice adds the dollar sign only when it is missing.
        Assert.Equal(new[] { "$3", "$3" }, new[] { UnlockTypePanel.GetUsdPrice("3"), UnlockTypePanel.GetUsdPrice("$3") });
        GDEUnlockTypeData both = new GDEUnlockTypeData { Key = "CoinGold" };
        // The key's kinds decide the flags: CoinGold allows coin and gold, so neither only-coin
        // nor watching an ad applies, while Gift allows only the gift.
        Assert.True(UnlockTypePanel.GoldUnlockAvailable(both) && UnlockTypePanel.CoinUnlockAvailable(both));
        Assert.False(UnlockTypePanel.OnlyCoinUnlockAvailable(both) || UnlockTypePanel.WatchUnlockAvailable(both));
        Assert.True(UnlockTypePanel.OnlyGiftUnlockAvailable(new GDEUnlockTypeData { Key = "Gift" }));
    }

    Coins MakeCoins()
    {
        Coins coins = Make<Coins>("Coins");
        coins.text = coins.gameObject.AddComponent<Text>();
        coins.addButton = coins.gameObject.AddComponent<Button>();
        coins.bg = coins.gameObject.AddComponent<Image>();
        coins.disableAddButtonSprite = new Sprite();
        // Two steps let Coins wake, start and refresh its text once.
        Engine.Step(2);
        return coins;
    }

    [Fact]
    public void CoinsShowsSeparatedMoneyAndGoesToShop()
    {
        data.money = 1234567;
        // Coins made in the Garage keep the add button enabled, and OnShop then loads Shop and
        // records Garage as the scene to return to.
        Application.LoadLevel("Garage");
        Coins coins = MakeCoins();
        // Money is grouped by thousands, so 1234567 shows as 1,234,567.
        Assert.Equal("1,234,567", coins.text.text);
        Assert.True(coins.addButton.enabled);
        coins.OnShop();
        Assert.Equal("Shop", Application.loadedLevelName);
        Assert.Equal("Garage", ChangeScene.lastSceneName);
        // A Coins made in the Shop scene disables its add button and shows the disabled sprite.
        coins = MakeCoins();
        Assert.False(coins.addButton.enabled);
        Assert.Same(coins.disableAddButtonSprite, coins.bg.sprite);
        data.money = 5;
        // The text refreshes on its own within 25 steps after money changes.
        Engine.Step(25);
        Assert.Equal("5", coins.text.text);
        // Only the whole part is grouped, so 1234.5 becomes 1,234.5.
        Assert.Equal("1,234.5", Coins.ToSeparatedNumber("1234.5"));
    }

    static BuyCashButton MakeCashButton(Transform parent = null)
    {
        BuyCashButton button = Make<BuyCashButton>("Cash", parent);
        button.addText = button.gameObject.AddComponent<Text>();
        button.priceText = button.gameObject.AddComponent<Text>();
        button.icon = button.gameObject.AddComponent<Image>();
        button.hotImage = Make<Image>("Hot", button.transform);
        return button;
    }

    [Fact]
    public void ShopFillsButtonsInSiblingOrderAndGoesBack()
    {
        Shop shop = Make<Shop>("Shop");
        BuyCashButton[] buttons = { MakeCashButton(shop.transform), MakeCashButton(shop.transform), MakeCashButton(shop.transform), MakeCashButton(shop.transform) };
        // Moving the last button to sibling 0 checks that buttons are gathered in sibling order,
        // not creation order.
        buttons[3].transform.SetSiblingIndex(0);
        shop.GetCashButtons();
        Assert.Equal(new[] { buttons[3], buttons[0], buttons[1], buttons[2] }, shop.cashButtons);
        shop.itemsPurchaseKey = new List<string> { "a", "b", "c", "d" };
        shop.itemsPurchasePrice = new List<float> { 0.99f, 1.99f, 2.99f, 3.99f };
        shop.itemsAddCoinCount = new List<int> { 1, 2, 3, 4 };
        Sprite icon = new Sprite();
        shop.cashButtonsIcons = new List<Sprite> { icon, icon, icon, icon };
        // Entry i of each list goes to cashButtons[i]. So buttons[3], now first, gets key a, and
        // buttons[2], now last, adds 4 coins; only the first hides its hot image.
        shop.FillInfos();
        Assert.Equal(new[] { "a", "4" }, new[] { buttons[3].key, buttons[2].addText.text });
        Assert.Same(icon, buttons[0].icon.sprite);
        Assert.Equal(new[] { false, true, true, true }, shop.cashButtons.Select(b => b.hotImage.gameObject.activeSelf));
        ChangeScene.lastSceneName = "Garage";
        // Going back to the Garage passes through Loading, while any other scene loads directly.
        shop.Back();
        Assert.Equal("Loading", Application.loadedLevelName);
        ChangeScene.lastSceneName = "Map";
        shop.Back();
        Assert.Equal("Map", Application.loadedLevelName);
    }

    [Fact]
    public void BuyCashButtonBillsItsKeyAndAddsCoinsWhenPaid()
    {
        BuyCashButton button = MakeCashButton();
        button.key = "coins_1";
        button.AddCoin = 100;
        button.price = 0.99f;
        // Price 0.99 shows as $0.99, and AddCoin 100 shows as 100.
        button.FillInfo();
        Assert.Equal(new[] { "100", "$0.99" }, new[] { button.addText.text, button.priceText.text });
        // Billing records the key but adds no coins until paid.
        button.ClickBuy();
        Assert.Equal("coins_1", ZallalinSDK.Instance().lastBilledKey);
        Assert.Equal(0, data.money);
        ZallalinSDK.Instance().paid = true;
        button.ClickBuy();
        Assert.Equal(100, data.money);
    }

    [Fact]
    public void SpecialOfferAddsCoinsAndGoesWhenPaid()
    {
        SpecialOffer offer = Make<SpecialOffer>();
        offer.AddCoin = 500;
        // Unpaid, the offer stays. Once paid, it adds 500 coins and destroys itself, which shows
        // after the step.
        offer.ClickBuy();
        Engine.Step();
        Assert.True(offer);
        ZallalinSDK.Instance().paid = true;
        offer.ClickBuy();
        Engine.Step();
        Assert.Equal(500, data.money);
        Assert.False(offer);
    }

    [Fact]
    public void SpecialOfferLoaderPlacesOneOfferInItsRect()
    {
        // Passing the RectTransform type to the constructor replaces the plain transform, so the
        // clone gets one too, with a rect.
        GameObject prefab = new GameObject("Offer", typeof(RectTransform));
        prefab.AddComponent<SpecialOffer>().AddCoin = 300;
        SpecialOfferLoader loader = new GameObject("Loader", typeof(RectTransform)).AddComponent<SpecialOfferLoader>();
        loader.specialOfferStoreItemPrefab = prefab;
        ((RectTransform)loader.transform).SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 200);
        loader.transform.position = new Vector3(5, 5, 0);
        Image frame = loader.gameObject.AddComponent<Image>();
        // Two steps let the loader start before Init places the clone.
        Engine.Step(2);
        loader.Init();
        // The clone is named Offer(Clone), keeps AddCoin 300, takes the loader's width of 200 and
        // sits at the loader's position, and the frame image turns transparent.
        GameObject item = loader.specialOfferItem;
        Assert.Equal(1, loader.transform.childCount);
        Assert.Equal("Offer(Clone)", item.name);
        Assert.Equal(300, item.GetComponent<SpecialOffer>().AddCoin);
        Assert.Equal(200, ((RectTransform)item.transform).rect.width);
        Near(new Vector3(5, 5, 0), item.transform.position);
        Assert.Equal(0, frame.color.a);
    }

    static CheckCarMapbuyWithCoin MakeGoods(Transform parent, CheckCarMapbuyWithCoin.GoodsType type)
    {
        CheckCarMapbuyWithCoin goods = Make<CheckCarMapbuyWithCoin>("Goods", parent);
        goods.nowType = type;
        goods.gameObject.AddComponent<Button>();
        // Each goods gets a Button and a first child named BuyButton.
        new GameObject("BuyButton").transform.parent = goods.transform;
        return goods;
    }

    [Fact]
    public void FirstPurchaseOfferDisablesOwnedGoods()
    {
        FirstPurchaseControl offer = Make<FirstPurchaseControl>("Offer");
        offer.cars.Add(new GDEGoodsData { isunlock = true });
        offer.scenes.Add(new GDEGoodsData());
        CheckCarMapbuyWithCoin car = MakeGoods(offer.transform, CheckCarMapbuyWithCoin.GoodsType.Car);
        // The car also gets a second child, so both its children must be hidden once the car is
        // owned.
        new GameObject("OldButton").transform.parent = car.transform;
        CheckCarMapbuyWithCoin map = MakeGoods(offer.transform, CheckCarMapbuyWithCoin.GoodsType.Map);
        CheckCarMapbuyWithCoin mode = MakeGoods(offer.transform, CheckCarMapbuyWithCoin.GoodsType.ChallengeMode);
        // Owning hard mode makes the challenge-mode goods count as bought.
        data.hardModeUnlock = true;
        offer.gameObject.SetActive(false);
        Make<TopBarW>().firstPurchase = offer;
        // Opening the inactive offer through the top bar wakes it, and it then disables goods
        // already owned: the unlocked car and challenge mode, but not the map.
        Object.FindObjectOfType<TopBarW>().OnFirstPuechaseClick();
        Assert.False(car.GetComponent<Button>().enabled || car.transform.GetChild(0).gameObject.activeSelf || car.transform.GetChild(1).gameObject.activeSelf);
        Assert.True(map.GetComponent<Button>().enabled && map.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(mode.GetComponent<Button>().enabled);
    }

    [Fact]
    public void ExitGameQuitsClosesOrShowsMoreGames()
    {
        ExitGame dialog = Make<ExitGame>();
        // No closes the dialog, which shows after the step. ShowMoreGame shows the more-games
        // singleton and also closes the dialog, and Yes quits, so isPlaying turns false.
        dialog.No();
        Engine.Step();
        Assert.False(dialog);
        dialog = Make<ExitGame>();
        dialog.ShowMoreGame();
        Engine.Step();
        Assert.True(Singleton<MoreGamesManager>.GetInstance().shown);
        Assert.False(dialog);
        Make<ExitGame>().Yes();
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void CtrlChooseSavesAndMarksTheChosenScheme()
    {
        // The saved scheme 1 marks the second of the three yess objects after a step, and Choose3
        // saves 2 and marks the third.
        PlayerPrefs.SetInt("CtrlType", 1);
        CtrlChoose choose = Make<CtrlChoose>();
        choose.yess = new[] { new GameObject(), new GameObject(), new GameObject() };
        Engine.Step();
        Assert.Equal(new[] { false, true, false }, choose.yess.Select(g => g.activeSelf));
        choose.Choose3();
        Assert.Equal(2, PlayerPrefs.GetInt("CtrlType"));
        Assert.Equal(new[] { false, false, true }, choose.yess.Select(g => g.activeSelf));
    }
}
