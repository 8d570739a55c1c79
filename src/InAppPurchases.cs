using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Buys coin packs and "everything" from the store, restores purchases, and unlocks the item
/// that a watched rewarded video pays for. One instance lives across scenes.
/// </summary>
public class InAppPurchases : MonoBehaviour, IStoreListener
{
    public static InAppPurchases Instance;

    public BaseItem itemToUnlock;
    public string itemToUnlockText;
    public Texture itemToUnlockTexture;

    // Coins of packs 1 to 6.
    public int[] coinPacks = { 100, 500, 1000, 2500, 5000, 10000 };

    private const string everything = "everything";
    private IStoreController controller;
    private IExtensionProvider extensions;

    void Awake()
    {
        // The first instance is kept; a later one, as when its scene loads again, is destroyed
        // before it registers any product, so Initialize runs once.
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);

        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Products are coinpack1 to coinpackN for N packs; ProcessPurchase parses the number back
        // as an index into coinPacks.
        for (int i = 1; i <= coinPacks.Length; i++)
        {
            builder.AddProduct("coinpack" + i, ProductType.Consumable);
        }
        builder.AddProduct(everything, ProductType.NonConsumable);
        // controller and extensions stay null until OnInitialized, so the purchase and restore
        // calls need it to have run.
        UnityPurchasing.Initialize(this, builder);
    }

    void Start()
    {
        // Only the kept instance listens, so a rewarded video unlocks once.
        if (Instance == this)
        {
            AdvertisementManager._instance.RewardedHooks.ADWatched.AddListener(OnRewardedVideoWatched);
        }
    }

    public void purchasecoinpack1() { controller.InitiatePurchase("coinpack1"); }
    public void purchasecoinpack2() { controller.InitiatePurchase("coinpack2"); }
    public void purchasecoinpack3() { controller.InitiatePurchase("coinpack3"); }
    public void purchasecoinpack4() { controller.InitiatePurchase("coinpack4"); }
    public void purchasecoinpack5() { controller.InitiatePurchase("coinpack5"); }
    public void purchasecoinpack6() { controller.InitiatePurchase("coinpack6"); }

    public void purchaseEverything()
    {
        controller.InitiatePurchase(everything);
    }

    public void restorePurchases()
    {
        // Restored purchases arrive through ProcessPurchase.
        extensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("Restore finished: " + result));
    }

    void OnRewardedVideoWatched()
    {
        itemToUnlock.isLocked = false;
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CongratzPopup);
        ShowUnlocksInDressUp();
    }

    // A loaded dress-up grid drops the lock overlays of what was just unlocked.
    static void ShowUnlocksInDressUp()
    {
        // Only an active DressUpScene is found; without one nothing is redrawn.
        DressUpScene dressUp = FindObjectOfType<DressUpScene>();
        if (dressUp != null)
        {
            dressUp.UpdateUIChanges();
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Purchasing failed to initialize: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        string id = e.purchasedProduct.definition.id;
        if (id == everything)
        {
            GameManager manager = Singleton<GameManager>.Instance;
            foreach (var catalogue in new[] { manager.hairCapsDictionary, manager.armsAndMufflersDictionary, manager.decorationsDictionary,
                manager.floorDictionary, manager.wallsDictionary, manager.fruitsDictionary })
            {
                foreach (BaseItem item in catalogue.Values)
                {
                    item.isLocked = false;
                }
            }
            AdvertisementManager._instance.SetAdsFreeModeEnabled();
            ShowUnlocksInDressUp();
        }
        else
        {
            // Adds to the saved total, not to GamePlay.coins: with 250 saved, coinpack3 (index 2)
            // gives 1250, saved at once.
            GamePlay.coins = PlayerPrefs.GetInt("TotalCoins") + coinPacks[int.Parse(id.Substring("coinpack".Length)) - 1];
            PlayerPrefs.SetInt("TotalCoins", GamePlay.coins);
        }
        SoundManager.Instance.PlayIAPSucessSound();
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.StoreCongratzPopup);
        // Complete tells the store the product is granted, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + reason);
    }
}
