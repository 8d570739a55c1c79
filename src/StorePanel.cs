using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Index i of categoriesList, nonConsumablebuyButtons, nonConsumeablebuyButtonGreyed and
/// itemsTextures must all refer to the same category.
/// </summary>
public class StorePanel : BasePanel
{
    public Texture[] itemsTextures;

    private List<BaseItem> categoriesList;      // BaseItem Type
    public UITexture[] nonConsumablebuyButtons;         // Buy button for all the Items
    public UIButton[] buyButton;
    public Texture[] nonConsumeablebuyButtonGreyed;

    void Awake()
    {
        categoriesList = new List<BaseItem>();      // Initiating the catrogoryList so that we can add items to it
        for (int i = 0; i < 3; i++)
        {
            categoriesList.Add(new BaseItem(i.ToString(), "Category", BaseItem.CurrencyType.Default, 0, true));
        }
    }

    void Start()
    {
        // Unlocked categories get the greyed texture and a disabled button so they cannot be
        // bought again.
        for (int i = 0; i < categoriesList.Count; i++)
        {
            if (categoriesList[i].isLocked == false)        // check if a catrogory item is alaeady unlocked. 
            {
                nonConsumablebuyButtons[i].mainTexture = nonConsumeablebuyButtonGreyed[i];
                nonConsumablebuyButtons[i].transform.GetComponent<UIButton>().isEnabled = false;
            }
        }
    }

    public void OnCategoryOneClicked()
    {

        SoundManager.Instance.PlayButtonClickSound();
        // The store closes on every click, even when the category is already unlocked and nothing
        // else happens.
        GameNavigationController.Instance.PopMenu();

        if (categoriesList[0].isLocked)         // check if the categoty button ( category 1 ) is locked
        {
            // These fields must be set before the ad is shown, because WatchVideoPopup reads the
            // text and texture in its Start.
            InAppPurchases.Instance.itemToUnlockText = "Flower Shop";
            InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[0];
            InAppPurchases.Instance.itemToUnlock = categoriesList[0];   // store that particular category into itemToUnlock

            AdvertisementManager._instance.showVideoAD();
        }
    }
    public void OnCategoryTwoClicked()
    {

        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
        if (categoriesList[1].isLocked)         // check if the 2nd category button is locked
        {
            InAppPurchases.Instance.itemToUnlockText = "Picnic";
            InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[1];
            InAppPurchases.Instance.itemToUnlock = categoriesList[1];   // store the 2nd category into itemToUnlock

            AdvertisementManager._instance.showVideoAD();
        }
    }
    public void OnCategoryThreeClicked()
    {

        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
        if (categoriesList[2].isLocked)         // check if the 3rd category button is locked
        {
            InAppPurchases.Instance.itemToUnlockText = "Bacons Category";
            InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[2];
            InAppPurchases.Instance.itemToUnlock = categoriesList[2];   // Store the third category into itemToUnlock, so that we wecan use it in order to unlock it

            AdvertisementManager._instance.showVideoAD();
        }
    }

    /// <summary>
    /// The store is popped before the purchase starts, so it is already closed whatever the
    /// purchase result.
    /// </summary>
    public void OnUnlockEverythingClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();

        InAppPurchases.Instance.purchaseEverything();

    }

    public void OnCloseButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();

    }

    /// <summary>
    /// Restore also closes the store first and then asks InAppPurchases to restore earlier
    /// purchases.
    /// </summary>
    public void OnRestoreButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();

        InAppPurchases.Instance.restorePurchases();
    }
}
