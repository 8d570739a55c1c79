// Each test plays the host's part: it builds a scene's objects as the scene file would, sends the
// clicks, touches and physics messages, and runs frames. The world is reset around every test.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base class for the tests. Its constructor and Dispose run the same reset, so shared state is
/// cleared both before a test starts and after it ends.
/// </summary>
public abstract class World : IDisposable
{
    /// <summary>
    /// Resetting here as well covers state left behind by code that ran before this test class, not
    /// only by the previous test.
    /// </summary>
    protected World() { Dispose(); }

    public void Dispose()
    {
        Engine.Reset();
        // Each of these flags can be switched by individual tests. Putting them back to false
        // stops one test's setting from carrying into the next.
        Singleton<GameManager>.applicationIsQuitting = false;
        StoreStandIn.AnswerPaid = false;
        Tapdaq.AdManager.UserSkips = Tapdaq.AdManager.ShowFails = false;
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    protected static GameObject Obj(string name = "obj", object parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // The parent may be a GameObject, a Component or anything else. Any other value, including
        // null, leaves the new object at the root.
        go.transform.parent = (parent as GameObject)?.transform ?? (parent as Component)?.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>A new object with a T; set fills T's fields before its Awake, as a scene file does.</summary>
    protected static T Add<T>(string name = null, string tag = "Untagged", object parent = null, Action<T> set = null) where T : Component
    {
        // When set is given, the object starts inactive, so AddComponent defers the component's
        // Awake until after set has filled its fields.
        GameObject go = Obj(name ?? typeof(T).Name, parent, set == null);
        // The tag is applied before the component is added, so it is already in place when Awake
        // runs.
        go.tag = tag;
        T component = go.AddComponent<T>();
        if (set != null)
        {
            set(component);
            // Activating the object now runs Awake with the filled-in fields. Without set, the
            // object was already active, so Awake ran inside AddComponent.
            go.SetActive(true);
        }
        return component;
    }

    protected static Texture Tex(string name, int width = 10, int height = 10)
    {
        return new Texture { name = name, width = width, height = height };
    }

    /// <summary>
    /// Returns one loaded object of type T, or null if there is none.
    /// </summary>
    protected static T Found<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    protected static SoundManager Sound()
    {
        SoundManager sound = Add<SoundManager>("SoundManager", "SoundManager");
        sound.inGameLoopAudioSource = Add<AudioSource>("Loop");
        return sound;
    }

    protected static Camera Cam(float size = 5)
    {
        Camera cam = Add<Camera>("Main Camera", "MainCamera");
        cam.orthographicSize = size;
        // The camera sits at z = -10 and faces the z = 0 plane where the scene objects lie.
        cam.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    protected static T Panel<T>(out GameObject prefab) where T : BasePanel
    {
        // The prefab is named after the panel type. A one-second TweenAlpha is added before the
        // panel component, so it already exists when the panel is added.
        prefab = Engine.Prefab(typeof(T).Name);
        prefab.AddComponent<TweenAlpha>().duration = 1;
        return prefab.AddComponent<T>();
    }

    /// <summary>The managers and panels of the main menu scene.</summary>
    protected static GameNavigationController Menu()
    {
        Cam();
        Sound();
        Add<GameManager>("GameManager", "GameManager");
        Add<AdvertisementManager>();
        Add<InAppPurchases>();
        GameNavigationController nav = Add<GameNavigationController>("UI Root");
        GameObject shop, rate, store, watch, congratz, storeCongratz;
        Panel<SHOP>(out shop);
        RateScript rateUs = Panel<RateScript>(out rate);
        rateUs.starsRoot = Obj("Stars", rate);
        // Adds five star textures, named 1 to 5, under the Stars object.
        for (int i = 1; i <= 5; i++) Add<UITexture>(i.ToString(), "Untagged", rateUs.starsRoot);
        rateUs.fullStar = Tex("full");
        StorePanel storePanel = Panel<StorePanel>(out store);
        storePanel.itemsTextures = new[] { Tex("flowers"), Tex("picnic"), Tex("bacons") };
        storePanel.nonConsumeablebuyButtonGreyed = new[] { Tex("grey0"), Tex("grey1"), Tex("grey2") };
        // Item textures, greyed textures and buy buttons are index-aligned: item i uses grey i and
        // button i, three of each.
        storePanel.nonConsumablebuyButtons = Enumerable.Range(0, 3).Select(i => Add<UITexture>("buy" + i, "Untagged", store)).ToArray();
        foreach (UITexture button in storePanel.nonConsumablebuyButtons) button.gameObject.AddComponent<UIButton>();
        WatchVideoPopup popup = Panel<WatchVideoPopup>(out watch);
        popup.itemToUnlockTexture = Add<UITexture>("image", "Untagged", watch);
        popup.itemToUnloclText = Add<UILabel>("text", "Untagged", watch);
        CongratzPopup congratzPopup = Panel<CongratzPopup>(out congratz);
        congratzPopup.imageHolder = Add<UITexture>("image", "Untagged", congratz);
        congratzPopup.imageName = Add<UILabel>("text", "Untagged", congratz);
        Panel<StoreCongratzPopup>(out storeCongratz);
        // Slot 0 is null. The six panels fill slots 1 to 6 in this order, so each keeps a fixed
        // index.
        nav.panels = new[] { null, shop, rate, store, watch, congratz, storeCongratz };
        return nav;
    }

    /// <summary>The main menu's managers plus the pet's main scene object.</summary>
    protected static GamePlay Pet()
    {
        Menu();
        // Passing set makes Awake see lampGesture, coinsText and coinPrefab already assigned.
        return Add<GamePlay>("GamePlay", "GamePlay", null, g =>
        {
            g.lampGesture = Obj("lampGesture");
            g.coinsText = Add<UILabel>("coins");
            g.coinPrefab = Engine.Prefab("Coin");
            g.coinPrefab.AddComponent<Coinanim>();
            // The coin prefab starts at (1, 2, 0), which gives tests a known starting position.
            g.coinPrefab.transform.position = new Vector3(1, 2);
        });
    }
}
