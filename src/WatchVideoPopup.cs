/*
 * Popup that shows the item chosen for unlocking and offers to watch a rewarded video, open the
 * store, buy everything or cancel. Start reads the text and texture that the store panel left on
 * InAppPurchases, so both must be set before this popup starts. Each handler plays a sound and
 * pops this popup.
 */
using UnityEngine;

public class WatchVideoPopup : BasePanel {

    public UITexture itemToUnlockTexture;
    public UILabel itemToUnloclText;
	
	// Use this for initialization
	void Start () {
        itemToUnlockTexture.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;      // Setting only the image to ustexture of the ui texture element
        itemToUnloclText.text = InAppPurchases.Instance.itemToUnlockText;                   // Settting the apporpriate text 
        itemToUnlockTexture.MakePixelPerfect();

        // After MakePixelPerfect sizes the widget to the texture, the longer side is capped at 90;
        // e.g. 60x180 becomes height 90 with width about 30 from the aspect ratio. Square textures
        // take the width branch.
        if (InAppPurchases.Instance.itemToUnlockTexture.height > InAppPurchases.Instance.itemToUnlockTexture.width)
        {
            if(InAppPurchases.Instance.itemToUnlockTexture.height > 90)
            {
                itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
                itemToUnlockTexture.height = 90;
                
            }
        }
		else
        {
            if (InAppPurchases.Instance.itemToUnlockTexture.width > 90)
            {
                itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
                itemToUnlockTexture.width = 90;
            }
        }
	}
	

	public void OnWatchVideoButtonClicked()
    {
        SoundManager.Instance.PlayButtonSound();

        GameNavigationController.Instance.PopMenu();

        AdvertisementManager._instance.showRewardedVideo();
    }

	public void OnStoreButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PopMenu();

        // Popping first means the store replaces this popup rather than stacking over it.
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
    }


    public void OnUnlockEverythingClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();

        GameNavigationController.Instance.PopMenu();
        InAppPurchases.Instance.purchaseEverything();
    }


    public void OnCancelButtonClicked()
    {
        if (Singleton<GameManager>.Instance.onUnlockCharacterClicked)
        {
            Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
        }
        SoundManager.Instance.PlayButtonClickSound();
        // NGUI sends this message to every object before the popup is popped.
        NGUITools.Broadcast("ToggleSurprizeBoxClicked");
        GameNavigationController.Instance.PopMenu();
    }
}
