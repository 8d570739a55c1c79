/*
 * Shows the item just unlocked, using the text and texture stored on InAppPurchases. After five
 * seconds it fades out through TweenAlpha and pops itself off the navigation stack one second
 * later.
 */
using UnityEngine;

public class CongratzPopup : BasePanel {

    public UITexture imageHolder;
    public UILabel imageName;
			
	void Start ()
	{
		imageName.text = InAppPurchases.Instance.itemToUnlockText;
	    imageHolder.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
	    imageHolder.MakePixelPerfect();
		// Caps the longer side at 290. For example, a 580x400 texture gets width 290, and its
		// height follows from the aspect ratio. Smaller images keep their pixel-perfect size.
		if (InAppPurchases.Instance.itemToUnlockTexture.height > InAppPurchases.Instance.itemToUnlockTexture.width)
		{
			if (InAppPurchases.Instance.itemToUnlockTexture.height > 290)
			{
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				imageHolder.height = 290;
			}
		}
		else
		{
			if (InAppPurchases.Instance.itemToUnlockTexture.width > 290)
			{
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				imageHolder.width = 290;
			}
		}
			
		Invoke ("HidePopup", 5f);
	}

	private void HidePopup ()
	{
		gameObject.GetComponent<TweenAlpha> ().PlayForward ();
		Invoke ("PopPanel", 1f);
	}

	private void PopPanel ()
	{
		GameNavigationController.Instance.PopMenu ();
	}
}
