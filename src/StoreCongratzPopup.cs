/*
 * Stays up five seconds, fades through its TweenAlpha, then pops off the navigation stack one
 * second later.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel
{

	void Start ()
	{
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
