/*
 * Covers ads, the dress-up screen, rewarded unlocking and the store through the World base. Ad
 * tests read AdManager's ready flags and count hook calls to see which ad was shown, skipped or
 * failed. Dress-up tests build item grids whose first child is a lock marker and check equipping
 * and unlocking through PlayerPrefs keys. Store tests push panels through GameNavigationController
 * and compare unpaid purchases with ones made after StoreStandIn.AnswerPaid is set.
 */
using System;
using System.Linq;
using Tapdaq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using State = GameNavigationController.GameState;

public class PurchaseTests : World
{
    /// <summary>
    /// Each grid item is named by its index, carries a 600x400 texture "icon" + index, and has a
    /// "lock" child as child 0.
    /// </summary>
    static GameObject[] Grid(int count)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            UITexture item = Add<UITexture>(i.ToString());
            item.mainTexture = Tex("icon" + i, 600, 400);
            Obj("lock", item);
            return item.gameObject;
        }).ToArray();
    }

    static DressUpScene DressUp()
    {
        return Add<DressUpScene>("DressUp", "Untagged", null, d =>
        {
            d.capsAndsHair = Add<UITexture>("hair");
            d.handAndsmufflers = Add<UITexture>("hands");
            d.handAndsmufflersBack = Add<UITexture>("handsBack");
            d.hairsAndcapsBack = Obj("hairBack", null, false);
            d.hairsAndcapsPos = Enumerable.Range(0, 32).Select(i => new Vector2(i, -i)).ToArray();
            d.handsAndMufflersPos = d.handsAndMufflersBackPos = d.hairsAndcapsPos;
            d.mainGrid = Obj("grid");
            d.subscrollViews = new[] { Obj("hairs", null, false), Obj("hands", null, false) };
            d.backButton = Obj("back", null, false);
            d.hairInGrid = Grid(32);
            d.mufflerInGrid = Grid(28);
        });
    }

    /// <summary>
    /// An item counts as locked while its first child is active.
    /// </summary>
    static bool Locked(GameObject gridItem) { return gridItem.transform.GetChild(0).gameObject.activeSelf; }

    [Fact]
    public void AdsLoadEveryTypeAndAnInterstitialFallsBackToAVideo()
    {
        AdvertisementManager ads = Add<AdvertisementManager>();
        int closed = 0;
        ads.InterstitialHooks.ADClosed.AddListener(() => closed++);
        Engine.Step();
        Assert.True(ads.interstitialAvailable && ads.videoAvailable && ads.rewardedAvailable && ads.moreAppsAvailable);

        // The first interstitial closes once. The second finds none, falls back to the default
        // video and consumes it without another close.
        ads.showInterstitial();
        Assert.Equal(1, closed);
        Assert.False(ads.interstitialAvailable);
        Assert.True(AdManager.IsVideoReady("default"));
        ads.showInterstitial();
        Assert.Equal(1, closed);
        Assert.False(AdManager.IsVideoReady("default"));
    }

    [Fact]
    public void ASkippedRewardedAdPaysNothingAndAFailedShowFiresTheFailedHooks()
    {
        AdvertisementManager ads = Add<AdvertisementManager>();
        int watched = 0, skipped = 0, failed = 0;
        ads.RewardedHooks.ADWatched.AddListener(() => watched++);
        ads.RewardedHooks.ADSkipped.AddListener(() => skipped++);
        ads.RewardedHooks.ADFailed.AddListener(() => failed++);
        // Interstitial failures add 10, so a total of 11 shows each failed hook fired exactly
        // once.
        ads.InterstitialHooks.ADFailed.AddListener(() => failed += 10);
        Engine.Step();
        // A skipped rewarded ad fires ADSkipped, not ADWatched, and still uses up the rewarded ad.
        AdManager.UserSkips = true;
        ads.showRewardedVideo();
        Assert.Equal(new[] { 0, 1 }, new[] { watched, skipped });
        Assert.False(ads.rewardedAvailable);

        // The rewarded ad is reloaded first, so the later failure comes from showing, not from a
        // missing ad.
        ads.loadRewarded();
        AdManager.ShowFails = true;
        ads.showRewardedVideo();
        ads.showInterstitial();
        Assert.Equal(11, failed);
        Assert.False(ads.rewardedAvailable || ads.interstitialAvailable);
    }

    [Fact]
    public void AdsFreeModeShowsNoAdButMoreApps()
    {
        // In ads-free mode interstitial, video and rewarded stay ready after their show calls, and
        // only more-apps is used up.
        PlayerPrefs.SetInt("AdvertisementManager_IsAdsFree", 1);
        AdvertisementManager ads = Add<AdvertisementManager>();
        Engine.Step();
        ads.showInterstitial();
        ads.showVideoAD();
        ads.showRewardedVideo();
        Assert.True(AdManager.IsInterstitialReady() && AdManager.IsVideoReady("default") && AdManager.IsRewardedVideoReady("default"));
        ads.showMoreApps();
        Assert.False(AdManager.IsMoreAppsReady());
    }

    [Fact]
    public void AMissingVideoIsLoadedAgainFiveSecondsLater()
    {
        AdvertisementManager ads = Add<AdvertisementManager>();
        Engine.Step();
        Engine.Run(5);
        // The first call uses the video, and the later calls find none. Its reload arrives 5 s
        // later: not at 4.9 s, but by 5.1 s, when nothing is scheduled any more.
        ads.showVideoAD();
        ads.showVideoAD();
        ads.showVideoAD();
        Assert.True(ads.IsInvoking("LoadAdsIfNotLoaded"));
        Engine.Run(4.9f);
        Assert.False(AdManager.IsVideoReady("default"));
        Engine.Run(0.2f);
        Assert.True(AdManager.IsVideoReady("default"));
        Assert.False(ads.IsInvoking("LoadAdsIfNotLoaded"));
    }

    [Fact]
    public void DressUpSwitchesViewsAndEquipsUnlockedItems()
    {
        Menu();
        DressUpScene dress = DressUp();
        Engine.Step();
        Assert.False(Locked(dress.hairInGrid[3]));
        Assert.True(Locked(dress.hairInGrid[6]));
        Assert.False(Locked(dress.mufflerInGrid[5]));

        // An object named "1" opens subscrollViews[1] and hides the main grid, and the back button
        // reverses this.
        dress.MainGridItem(Obj("1"));
        Assert.True(dress.subscrollViews[1].activeSelf && dress.backButton.activeSelf && !dress.mainGrid.activeSelf);
        dress.BackButtonclick(Obj());
        Assert.True(dress.mainGrid.activeSelf && !dress.subscrollViews[1].activeSelf && !dress.backButton.activeSelf);

        // Hair 3 takes texture "3", position (3, -3) from the table and depth 6, and is saved.
        // Hair 2 gets depth 4 and no back layer.
        dress.OnClickHairsCapsItem(dress.hairInGrid[3]);
        Assert.Equal("3", dress.capsAndsHair.mainTexture.name);
        Assert.Equal(new Vector3(3, -3), dress.capsAndsHair.transform.localPosition);
        Assert.Equal(6, dress.capsAndsHair.depth);
        Assert.Equal("3", PlayerPrefs.GetString("boohairsCaps"));
        dress.OnClickHairsCapsItem(dress.hairInGrid[2]);
        Assert.Equal(4, dress.capsAndsHair.depth);
        Assert.False(dress.hairsAndcapsBack.activeSelf);
        // A "<index>_Hair" value of "False" marks the item unlocked, and hair 27 also shows the
        // back layer.
        PlayerPrefs.SetString("27_Hair", "False");
        dress.OnClickHairsCapsItem(dress.hairInGrid[27]);
        Assert.True(dress.hairsAndcapsBack.activeSelf);

        dress.OnClickHandsAndMufflersItem(dress.mufflerInGrid[1]);
        Assert.True(dress.handAndsmufflersBack.gameObject.activeSelf);
        Assert.Equal("1", dress.handAndsmufflersBack.mainTexture.name);
        Assert.Equal("1", PlayerPrefs.GetString("boohandsAndMufflers"));
    }

    [Fact]
    public void WatchingTheRewardedVideoUnlocksTheLockedItem()
    {
        Menu();
        DressUpScene dress = DressUp();
        Engine.Step();
        // Picking locked hair 6 opens the video popup for the same dictionary entry.
        dress.OnClickHairsCapsItem(dress.hairInGrid[6]);
        Engine.Step();
        WatchVideoPopup popup = Found<WatchVideoPopup>();
        Assert.Same(Singleton<GameManager>.Instance.hairCapsDictionary["6"], InAppPurchases.Instance.itemToUnlock);
        Assert.Equal("Hair", popup.itemToUnloclText.text);
        Assert.Equal("icon6", popup.itemToUnlockTexture.mainTexture.name);
        // 90x60 keeps the icon's 600x400 ratio of 1.5.
        Assert.Equal(new[] { 90, 60 }, new[] { popup.itemToUnlockTexture.width, popup.itemToUnlockTexture.height });

        // Watching unlocks hair 6, hides its lock and shows the congratulation, whose 290x193
        // matches 290 / 1.5 ≈ 193.
        popup.OnWatchVideoButtonClicked();
        Engine.Step();
        Assert.Null(Found<WatchVideoPopup>());
        Assert.Equal("False", PlayerPrefs.GetString("6_Hair"));
        Assert.False(Locked(dress.hairInGrid[6]));
        CongratzPopup congratz = Found<CongratzPopup>();
        Assert.Equal("Hair", congratz.imageName.text);
        Assert.Equal(new[] { 290, 193 }, new[] { congratz.imageHolder.width, congratz.imageHolder.height });
    }

    [Fact]
    public void WatchVideoPopupCancelsOrOpensTheStore()
    {
        GameNavigationController nav = Menu();
        // A 50x80 texture keeps height 80 in the popup.
        InAppPurchases.Instance.itemToUnlockTexture = Tex("tall", 50, 80);
        Singleton<GameManager>.Instance.onUnlockCharacterClicked = true;
        nav.PushPanel(State.WatchVideoPopUp);
        Engine.Step();
        Assert.Equal(80, Found<WatchVideoPopup>().itemToUnlockTexture.height);
        Found<WatchVideoPopup>().OnCancelButtonClicked();
        Engine.Step();
        Assert.False(Singleton<GameManager>.Instance.onUnlockCharacterClicked);
        Assert.Null(Found<WatchVideoPopup>());

        nav.PushPanel(State.WatchVideoPopUp);
        Engine.Step();
        // The store button replaces the popup with the StorePanel, and Store becomes the top
        // state.
        Found<WatchVideoPopup>().OnStoreButtonClicked();
        Engine.Step();
        Assert.Null(Found<WatchVideoPopup>());
        Assert.NotNull(Found<StorePanel>());
        Assert.Equal(State.Store, nav.NavigationStackPeek());
    }

    [Fact]
    public void StoreCategoryOffersItsItemForAVideoAndGreysUnlockedOnes()
    {
        GameNavigationController nav = Menu();
        // "1_Category" set to "False" makes button 1 grey ("grey1") and disabled, while button 0
        // stays enabled.
        PlayerPrefs.SetString("1_Category", "False");
        Engine.Step();
        nav.PushPanel(State.Store);
        Engine.Step();
        StorePanel store = Found<StorePanel>();
        Assert.Equal("grey1", store.nonConsumablebuyButtons[1].mainTexture.name);
        Assert.False(store.nonConsumablebuyButtons[1].GetComponent<UIButton>().isEnabled);
        Assert.True(store.nonConsumablebuyButtons[0].GetComponent<UIButton>().isEnabled);

        // Category one closes the store, sets the unlock target to id "0" "Flower Shop" with
        // texture "flowers", and uses the default video.
        store.OnCategoryOneClicked();
        Engine.Step();
        Assert.Null(Found<StorePanel>());
        Assert.Equal("Flower Shop", InAppPurchases.Instance.itemToUnlockText);
        Assert.Equal("flowers", InAppPurchases.Instance.itemToUnlockTexture.name);
        Assert.Equal("0", InAppPurchases.Instance.itemToUnlock.id);
        Assert.False(AdManager.IsVideoReady("default"));
    }

    [Fact]
    public void StoreUnpaidUnlockAndRestoreGrantNothingAndEveryButtonCloses()
    {
        GameNavigationController nav = Menu();
        Engine.Step();
        // Each of the three buttons closes the store. Without payment nothing unlocks, ads stay on
        // and no congratulation shows.
        foreach (Action<StorePanel> click in new Action<StorePanel>[] { s => s.OnUnlockEverythingClicked(), s => s.OnRestoreButtonClicked(), s => s.OnCloseButtonClicked() })
        {
            nav.PushPanel(State.Store);
            Engine.Step();
            click(Found<StorePanel>());
            Engine.Step();
            Assert.Null(Found<StorePanel>());
        }
        Assert.True(Singleton<GameManager>.Instance.hairCapsDictionary["6"].isLocked);
        Assert.Equal(0, PlayerPrefs.GetInt("AdvertisementManager_IsAdsFree"));
        Assert.Null(Found<StoreCongratzPopup>());
    }

    [Fact]
    public void CoinPacksAddCoinsOnlyWhenPaid()
    {
        GameNavigationController nav = Menu();
        PlayerPrefs.SetInt("TotalCoins", 5);
        nav.PushPanel(State.CoinsShop);
        Engine.Step();
        SHOP shop = Found<SHOP>();
        // Unpaid, all six packages leave the total at 5.
        shop.package1();
        shop.package2();
        shop.package3();
        shop.package4();
        shop.package5();
        shop.package6();
        Engine.Step();
        Assert.Equal(5, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Null(Found<StoreCongratzPopup>());

        // Paid, package3 adds 1000: 5 becomes 1005 in both the pref and GamePlay.coins, and the
        // congratulation shows.
        StoreStandIn.AnswerPaid = true;
        shop.package3();
        Engine.Step();
        Assert.Equal(1005, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1005, GamePlay.coins);
        Assert.NotNull(Found<StoreCongratzPopup>());
    }

    [Fact]
    public void PaidPurchaseOfEverythingUnlocksEveryItemAndStopsAds()
    {
        Menu();
        DressUpScene dress = DressUp();
        Engine.Step();
        Assert.True(Locked(dress.hairInGrid[6]) && Locked(dress.mufflerInGrid[27]));
        StoreStandIn.AnswerPaid = true;
        // A paid purchase of everything unlocks every entry of all six dictionaries, hides every
        // grid lock, and sets ads-free. A later interstitial call therefore leaves the video
        // ready.
        InAppPurchases.Instance.purchaseEverything();
        Engine.Step();
        GameManager manager = Singleton<GameManager>.Instance;
        Assert.All(new[] { manager.hairCapsDictionary, manager.armsAndMufflersDictionary, manager.decorationsDictionary,
            manager.floorDictionary, manager.wallsDictionary, manager.fruitsDictionary }.SelectMany(d => d.Values), i => Assert.False(i.isLocked));
        Assert.DoesNotContain(dress.hairInGrid.Concat(dress.mufflerInGrid), Locked);
        Assert.Equal(1, PlayerPrefs.GetInt("AdvertisementManager_IsAdsFree"));
        AdvertisementManager._instance.showInterstitial();
        Assert.True(AdManager.IsVideoReady("default"));
        Assert.NotNull(Found<StoreCongratzPopup>());
    }
}
