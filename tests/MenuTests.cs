/*
 * Tests the menu side of the app: panels pushed on GameNavigationController's stack, the main
 * menu, game selection, settings, rate-us, shop and popup panels, the GameManager singleton with
 * its unlock dictionaries, and the SoundManager. Each test builds the panel it needs, calls its
 * button handlers directly with a throw-away GameObject, then advances time so that scene loads,
 * tweens and panel removals show up before the asserts. Purchases go through StoreStandIn, which
 * declines payment unless a test sets AnswerPaid.
 */
using System;
using System.Linq;
using Tapdaq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using State = GameNavigationController.GameState;

public class MenuTests : World
{
    /// <summary>
    /// Starts restore inactive and the more-apps button greyed at 0.5 with its collider off, the
    /// opposite of what the panel test expects after the first Step.
    /// </summary>
    static MainMenuPanel MainMenu(GameNavigationController nav)
    {
        return Add<MainMenuPanel>("MainMenu", "Untagged", nav, menu =>
        {
            menu.musicOn = Obj("musicOn");
            menu.musicOff = Obj("musicOff", null, false);
            menu.restoreButton = Obj("restore", null, false);
            menu.moreAppsButton = Obj("moreApps");
            menu.moreAppsButton.AddComponent<UITexture>().color = new Color(0.5f, 0.5f, 0.5f);
            menu.moreAppsButton.AddComponent<BoxCollider>().enabled = false;
        });
    }

    [Fact]
    public void SplashLoadsLogoSceneAfterOneSecond()
    {
        Sound();
        // LogoScript waits just over a second: after Run(1) the scene is still empty and the next
        // Step loads LogoScene.
        Add<LogoScript>();
        Engine.Run(1);
        Assert.Equal("", Scene);
        Engine.Step();
        Assert.Equal("LogoScene", Scene);

        SceneManager.LoadScene("MainScene");
        Engine.Step();
        // Called from MainScene, UIManager.start leads back to LogoScene by the next Step.
        Add<UIManager>().start();
        Engine.Step();
        Assert.Equal("LogoScene", Scene);
    }

    [Fact]
    public void MainMenuSoundButtonTogglesAndPlayLoadsMainSceneASecondLater()
    {
        MainMenuPanel menu = MainMenu(Menu());
        Engine.Step();
        // Each call flips AudioListener.volume between 1 and 0 and swaps which of musicOn and
        // musicOff is active.
        menu.SoundOnBtnCallBack(Obj());
        Assert.Equal(0, AudioListener.volume);
        Assert.True(menu.musicOff.activeSelf && !menu.musicOn.activeSelf);
        menu.SoundOnBtnCallBack(Obj());
        Assert.Equal(1, AudioListener.volume);
        Assert.True(menu.musicOn.activeSelf && !menu.musicOff.activeSelf);

        GameObject play = Obj("play");
        // OnClickPlay resets the pressed 1.2 scale to 1 at once and loads MainScene exactly one
        // second later: one frame short of that the scene has not changed.
        play.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        menu.OnClickPlay(play);
        Assert.Equal(1, play.transform.localScale.x);
        Engine.Run(1 - Engine.FrameTime);
        Assert.NotEqual("MainScene", Scene);
        Engine.Step();
        Assert.Equal("MainScene", Scene);
    }

    [Fact]
    public void MainMenuOpensPanelsRestoresShowsMoreAppsAndLightsItsButton()
    {
        GameNavigationController nav = Menu();
        MainMenuPanel menu = MainMenu(nav);
        Engine.Step();
        Assert.True(menu.restoreButton.activeSelf);
        Assert.Equal(Color.white, menu.moreAppsButton.GetComponent<UITexture>().color);
        Assert.True(menu.moreAppsButton.GetComponent<BoxCollider>().enabled);

        // With no ad ready, IsMoreAppsReady stays false; OnStoreButton and OnClickFeedBack each
        // add their panel on the next Step, leaving RateUs on top of the stack.
        menu.OnClickMoreGames(Obj());
        Assert.False(AdManager.IsMoreAppsReady());
        menu.OnStoreButton(Obj());
        Engine.Step();
        Assert.NotNull(Found<SHOP>());
        menu.OnClickFeedBack(Obj());
        Engine.Step();
        Assert.NotNull(Found<RateScript>());
        Assert.Equal(State.RateUs, nav.NavigationStackPeek());

        // AnswerPaid makes StoreStandIn take payment, so purchaseEverything records each
        // non-consumable as owned and the restore can replay those purchases; the test expects
        // 6_Hair to read False afterwards although it was set to True just before.
        StoreStandIn.AnswerPaid = true;
        InAppPurchases.Instance.purchaseEverything();
        PlayerPrefs.SetString("6_Hair", "True");
        menu.OnRestoreButton(Obj());
        Assert.Equal("False", PlayerPrefs.GetString("6_Hair"));
    }

    [Fact]
    public void GameSelectionShowsCoinsBouncesTheButtonThenLoadsItsGame()
    {
        GameNavigationController nav = Menu();
        PlayerPrefs.SetInt("TotalCoins", 70);
        GameSelection selection = Add<GameSelection>();
        selection.coinsText = Add<Text>();
        // TotalCoins from PlayerPrefs shows as the coin text after the first Step; the store
        // button pushes CoinsShop.
        Engine.Step();
        Assert.Equal("70", selection.coinsText.text);
        selection.OnStoreButton(Obj());
        Assert.Equal(State.CoinsShop, nav.NavigationStackPeek());

        Button game3 = Add<Button>("game3");
        // UI_Click bounces the button before loading its game: the loop records the largest scale
        // until GamePlayGOB loads or 20 Steps pass, expecting a peak of at least 1.1 and a scale
        // back at 1 within 0.0001.
        selection.UI_Click(game3);
        float largest = 0;
        for (int i = 0; i < 20 && Scene != "GamePlayGOB"; i++)
        {
            largest = Math.Max(largest, game3.transform.localScale.x);
            Engine.Step();
        }
        Assert.True(largest >= 1.1f);
        Assert.True(game3.transform.localScale.x <= 1.0001f);
        Assert.Equal("GamePlayGOB", Scene);
    }

    [Fact]
    public void NavigationStacksPanelsAndPopsBackToTheMainMenu()
    {
        GameNavigationController nav = Menu();
        Assert.Equal(State.MainMenu, nav.NavigationStackPeek());
        nav.PushPanel(State.CoinsShop);
        nav.PushPanel(State.RateUs);
        // Popping RateUs removes its panel on the next Step and leaves the shop on top; popping to
        // CoinsShop later removes only the Store panel above it and keeps the scene.
        nav.PopMenu();
        Engine.Step();
        Assert.Null(Found<RateScript>());
        Assert.NotNull(Found<SHOP>());
        Assert.Equal(State.CoinsShop, nav.NavigationStackPeek());

        nav.PushPanel(State.Store);
        nav.PopMenuToState(State.CoinsShop);
        Engine.Step();
        Assert.Null(Found<StorePanel>());
        Assert.Equal("", Scene);
        // Popping down to MainMenu removes the shop and, outside LogoScene, loads LogoScene; the
        // next test expects that inside LogoScene the scene and the controller stay.
        nav.PopMenuToState(State.MainMenu);
        Engine.Step();
        Assert.Null(Found<SHOP>());
        Assert.Equal("LogoScene", Scene);
    }

    [Fact]
    public void SingletonMakesAMissingManagerAndNoneOnceQuitting()
    {
        // Instance creates a GameManager when none exists and then returns that same one; after
        // Engine.Reset it gives null and creates none.
        GameManager made = Singleton<GameManager>.Instance;
        Assert.NotNull(made);
        Assert.Same(made, Singleton<GameManager>.Instance);
        Engine.Reset();
        Assert.Null(Singleton<GameManager>.Instance);
        Assert.Null(Found<GameManager>());
    }

    [Fact]
    public void PoppingToTheMainMenuInsideLogoSceneKeepsTheScene()
    {
        SceneManager.LoadScene("LogoScene");
        Engine.Step();
        GameNavigationController nav = Menu();
        nav.PushPanel(State.RateUs);
        nav.PopMenuToState(State.MainMenu);
        Engine.Step();
        Assert.Null(Found<RateScript>());
        Assert.True(nav);
    }

    [Fact]
    public void SettingsSlidesItsButtonsMutesAndGoesHome()
    {
        Menu();
        // Volume 0 before the first Step makes the settings icon start as mutedIcon.
        AudioListener.volume = 0;
        settings pause = Add<settings>();
        pause.home = Obj("home");
        pause.replay = Obj("replay");
        pause.musicOn = Obj("music");
        pause.musicOn.AddComponent<UITexture>();
        pause.musicImages = new[] { Add<UITexture>("muted"), Add<UITexture>("sound") };
        pause.musicImages[0].mainTexture = Tex("mutedIcon");
        pause.musicImages[1].mainTexture = Tex("soundIcon");
        GameObject[] buttons = { pause.home, pause.replay, pause.musicOn };
        foreach (GameObject button in buttons)
        {
            // Each button gets a 0.5 s TweenPosition to y 100; the first OnSettingsClicked plays
            // them forward and the second plays them back to their start at 0.
            TweenPosition slide = button.AddComponent<TweenPosition>();
            slide.to = new Vector3(0, 100);
            slide.duration = 0.5f;
        }
        Func<string> icon = () => pause.musicOn.GetComponent<UITexture>().mainTexture.name;
        Engine.Step();
        Assert.Equal("mutedIcon", icon());

        pause.OnSettingsClicked();
        Engine.Run(0.5f);
        Assert.All(buttons, b => Assert.Equal(100, b.transform.localPosition.y));
        pause.OnSettingsClicked();
        Engine.Run(0.5f);
        Assert.All(buttons, b => Assert.Equal(0, b.transform.localPosition.y));

        // SoundOnBtnCallBack flips the volume and sets the icon from musicImages: index 1 when
        // sound is on, index 0 when muted.
        pause.SoundOnBtnCallBack();
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("soundIcon", icon());
        pause.SoundOnBtnCallBack();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("mutedIcon", icon());

        // OnHomeButtonClicked loads LogoScene on the next Step.
        pause.OnHomeButtonClicked();
        Engine.Step();
        Assert.Equal("LogoScene", Scene);
    }

    [Fact]
    public void RateUsOpensTheStoreForHighRatingsAndAMailForLowOnes()
    {
        GameNavigationController nav = Menu();
        // Pushes RateUs and returns its panel after one Step, so each part of the test gets a
        // fresh panel.
        Func<RateScript> open = () => { nav.PushPanel(State.RateUs); Engine.Step(); return Found<RateScript>(); };
        RateScript rate = open();
        // Clicking the star named 4 fills four stars; rating 4 opens the store page and closes the
        // panel.
        rate.btnStarClicked(rate.starsRoot.transform.Find("4").gameObject);
        UITexture[] stars = rate.starsRoot.transform.Cast<Transform>().Select(t => t.GetComponent<UITexture>()).ToArray();
        Assert.Equal(4, stars.Count(s => s.mainTexture == rate.fullStar));
        rate.btnRate(null);
        Engine.Step();
        Assert.Equal("market://details?id=com.example.mypetrob", Application.lastURL);
        Assert.Null(Found<RateScript>());

        rate = open();
        // Two stars instead open a mail link whose subject spaces must be written as %20, never as
        // the form-style plus sign.
        rate.btnStarClicked(rate.starsRoot.transform.Find("2").gameObject);
        rate.btnRate(null);
        Assert.StartsWith("mailto:support@studio.example?subject=Deficiencies%20in%20My%20Pet%20Rob&body=Hello", Application.lastURL);
        Assert.DoesNotContain("+", Application.lastURL);
        Engine.Step();

        // btnNotNow closes the panel on the next Step.
        open().btnNotNow(null);
        Engine.Step();
        Assert.Null(Found<RateScript>());
    }

    [Fact]
    public void ShopBackClosesItAndPopupsFadeAfterFiveSecondsThenClose()
    {
        GameNavigationController nav = Menu();
        nav.PushPanel(State.CoinsShop);
        Engine.Step();
        // back closes the shop on the next Step.
        Found<SHOP>().back();
        Engine.Step();
        Assert.Null(Found<SHOP>());

        InAppPurchases.Instance.itemToUnlockTexture = Tex("item");
        // Both popups are pushed together and stay open at the same time.
        nav.PushPanel(State.CongratzPopup);
        nav.PushPanel(State.StoreCongratzPopup);
        Engine.Step();
        TweenAlpha[] fades = { Found<CongratzPopup>().GetComponent<TweenAlpha>(), Found<StoreCongratzPopup>().GetComponent<TweenAlpha>() };
        // Both fades hold alpha 1 until 4.9 s, are partway at 5.5 s with the popup still open, and
        // by 6.0 s both popups are gone.
        Engine.Run(4.9f);
        Assert.All(fades, f => Assert.Equal(1, f.value));
        Engine.Run(0.6f);
        Assert.All(fades, f => Assert.InRange(f.value, 0.1f, 0.9f));
        Assert.NotNull(Found<CongratzPopup>());
        Engine.Run(0.5f);
        Assert.Null(Found<CongratzPopup>());
        Assert.Null(Found<StoreCongratzPopup>());
    }

    [Fact]
    public void GameManagerPausesTimeStaysTheOnlyOneAndKeepsUnlocks()
    {
        GameManager manager = Add<GameManager>("GameManager", "GameManager");
        Add<LogoScript>();
        // PauseGame sets timeScale 0, so LogoScript's one-second wait does not finish in 3 s of
        // engine time; after UnPauseGame it loads LogoScene within 1.1 s.
        manager.PauseGame();
        Assert.Equal(0, Time.timeScale);
        Engine.Run(3);
        Assert.Equal("", Scene);
        manager.UnPauseGame();
        Engine.Run(1.1f);
        Assert.Equal("LogoScene", Scene);
        Assert.True(manager);

        Assert.Equal(new[] { 32, 28, 9, 5, 5, 8 }, new[] { manager.hairCapsDictionary.Count, manager.armsAndMufflersDictionary.Count,
            manager.decorationsDictionary.Count, manager.floorDictionary.Count, manager.wallsDictionary.Count, manager.fruitsDictionary.Count });
        Assert.False(manager.hairCapsDictionary["5"].isLocked);
        Assert.True(manager.hairCapsDictionary["6"].isLocked);
        manager.hairCapsDictionary["6"].isLocked = false;

        // The unlock made on the first manager is already seen by a second one right after Add,
        // before any Step; on the next Step the second destroys itself and Instance stays the
        // first.
        GameManager second = Add<GameManager>("GameManager", "GameManager");
        Assert.False(second.hairCapsDictionary["6"].isLocked);
        Engine.Step();
        Assert.False(second);
        Assert.Same(manager, Singleton<GameManager>.Instance);
    }

    [Fact]
    public void SoundManagerPlaysMusicClipsAndOneLoopAtATime()
    {
        SoundManager sound = Add<SoundManager>("SoundManager", "SoundManager", null, s =>
        {
            s.inGameLoopAudioSource = Add<AudioSource>("Loop");
            s.isMultipleSounds = true;
            s.menuBGSound = new AudioClip { name = "menu" };
            s.buttonClickSound1 = new AudioClip { name = "click" };
            s.soapApplySound = new AudioClip { name = "soap" };
            s.showerApplySound = new AudioClip { name = "shower" };
        });
        // The main AudioSource is on the SoundManager's own object, while loop sounds go to
        // inGameLoopAudioSource; after the first Step the menu clip plays on the main one.
        AudioSource main = sound.GetComponent<AudioSource>();
        AudioSource loop = sound.inGameLoopAudioSource;
        Engine.Step();
        Assert.Equal("menu", main.clip.name);
        Assert.True(main.isPlaying);

        // Only the click becomes a one-shot: PlayBooHappySound has no clip assigned in this setup.
        sound.PlayButtonClickSound();
        sound.PlayBooHappySound();
        Assert.Equal(new[] { "click" }, main.oneShots.Select(c => c.name));

        // Loop sounds replace each other: shower follows soap, and the towel call, with no towel
        // clip assigned, stops the loop.
        sound.PlaySoapApplySound();
        sound.PlayShowerApplySound();
        Assert.Equal("shower", loop.clip.name);
        Assert.True(loop.isPlaying);
        sound.PlayTowelApplySound();
        Assert.False(loop.isPlaying);

        // Mute silences both sources and clears isSound; unmute lifts the mute on both.
        sound.PlayMuteSound();
        Assert.True(main.mute && loop.mute && !sound.isSound);
        sound.PlayUnMuteSound();
        Assert.False(main.mute || loop.mute);

        // A SoundManager added after loading MainScene is removed, leaving only the first as
        // Instance.
        SceneManager.LoadScene("MainScene");
        Engine.Step();
        Sound();
        Engine.Step();
        Assert.Single(UnityEngine.Object.FindObjectsOfType<SoundManager>());
        Assert.Same(sound, SoundManager.Instance);
    }
}
