/*
 * Game-select screen. It shows the saved coin total, and on a button press it plays a
 * grow-and-shrink animation and then loads the scene picked by the button's GameObject name. The
 * store button opens the coins shop panel instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameSelection : MonoBehaviour {
	private float targetScale;
	public GameObject storbutton;
	public Text coinsText;
	// Use this for initialization
	void Start () {
		coinsText.text = (PlayerPrefs.GetInt ("TotalCoins")).ToString ();
	}

	public void UI_Click(Button btn)
	{
		StartCoroutine(Anim(btn));
	}

	/// <summary>
	/// Grows the button by 0.03 per physics step until x reaches 1.1, then shrinks it until x is no
	/// longer above 1. From 1.0 it takes four steps up, to 1.12.
	/// </summary>
	private IEnumerator Anim(Button btn)
	{
		targetScale = 1.1f;
		Vector3 factor = new Vector3 (0.03f, 0.03f, 0.03f);

		while (btn.transform.localScale.x < targetScale)
		{
			btn.transform.localScale += factor;
			yield return new WaitForFixedUpdate ();
			print ("while1");
		}

		targetScale = 1f;

		while(btn.transform.localScale.x > targetScale)
		{
			btn.transform.localScale -= factor;	
			yield return new WaitForFixedUpdate ();
		}
		SoundManager.Instance.PlayButtonSound ();
		// A name that matches none of these plays the sound and loads nothing.
		if (btn.name == "game1") {
			SceneManager.LoadScene ("gameplayFF");
		} else if (btn.name == "game2") {
			SceneManager.LoadScene ("flappyMain");
		} else if (btn.name == "game3") {
			SceneManager.LoadScene ("GamePlayGOB");
		} else if (btn.name == "game4") {
			SceneManager.LoadScene ("AngryBirdNew");
		} else if (btn.name == "main") {
			SceneManager.LoadScene ("LogoScene");
		} else if (btn.name == "boo") {
			SceneManager.LoadScene ("MainScene");
		}

	}
	/// <summary>
	/// Resets the passed object's scale to 1 before pushing the shop panel.
	/// </summary>
	public void OnStoreButton (GameObject obj)
	{
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.CoinsShop);
	}
}
