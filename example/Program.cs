// The start. Unity is the host: it loads the first scene and plays frames. Here that part is
// played by the engine stand-in; the scenes' objects are made as the scene files would make them.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    /// <summary>
    /// Tag and parent are set before the component is added, so its Awake already sees them.
    /// </summary>
    static T Make<T>(string name, string tag = "Untagged", Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The component goes on the prefab, so every copy that PushPanel makes carries it.
    /// </summary>
    static GameObject Panel<T>(string name) where T : BasePanel
    {
        GameObject panel = Engine.Prefab(name);
        panel.AddComponent<T>();
        return panel;
    }

    static void Main()
    {
        // The splash scene.
        Make<LogoScript>("Logo");
        while (SceneManager.GetActiveScene().name != "LogoScene") Engine.Step();
        Console.WriteLine("Splash done at " + Time.time + " s: scene " + SceneManager.GetActiveScene().name);

        // The main menu scene.
        Make<Camera>("Main Camera", "MainCamera");
        Make<SoundManager>("SoundManager", "SoundManager").inGameLoopAudioSource = Make<AudioSource>("Loop");
        Make<GameManager>("GameManager", "GameManager");
        Make<AdvertisementManager>("AdvertisementManager");
        Make<InAppPurchases>("InAppPurchases");
        GameNavigationController navigation = Make<GameNavigationController>("UI Root");
        GameObject shop = Panel<SHOP>("SHOP");
        GameObject rate = Panel<RateScript>("RatePanel");
        // The child must exist before GetChild(0) below.
        new GameObject("Stars").transform.parent = rate.transform;
        rate.GetComponent<RateScript>().starsRoot = rate.transform.GetChild(0).gameObject;
        // Indexed by GameState, in enum order; MainMenu (0) has no panel.
        navigation.panels = new[] { null, shop, rate, Panel<StorePanel>("StorePanel"), Panel<WatchVideoPopup>("WatchVideoPopup"),
            Panel<CongratzPopup>("CongratzPopup"), Panel<StoreCongratzPopup>("StoreCongratzPopup") };

        MainMenuPanel menu = Make<MainMenuPanel>("MainMenu", "Untagged", navigation.transform);
        menu.musicOn = new GameObject("musicOn");
        menu.musicOff = new GameObject("musicOff");
        menu.restoreButton = new GameObject("Restore");
        menu.moreAppsButton = new GameObject("MoreApps");
        UITexture moreApps = menu.moreAppsButton.AddComponent<UITexture>();
        // Grey with a disabled collider is the off state; the check below reads on only once it is
        // white and enabled.
        moreApps.color = new Color(0.5f, 0.5f, 0.5f);
        BoxCollider moreAppsCollider = menu.moreAppsButton.AddComponent<BoxCollider>();
        moreAppsCollider.enabled = false;

        Engine.Run(2);
        Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
        Console.WriteLine("Ads loaded: interstitial " + AdvertisementManager._instance.interstitialAvailable
            + ", video " + AdvertisementManager._instance.videoAvailable + ", rewarded " + AdvertisementManager._instance.rewardedAvailable
            + ", more apps " + AdvertisementManager._instance.moreAppsAvailable);
        Console.WriteLine("More Apps button: " + (moreAppsCollider.enabled && moreApps.color == Color.white ? "on" : "off"));
        Console.WriteLine("Background music playing: " + SoundManager.Instance.GetComponent<AudioSource>().isPlaying);
    }
}
