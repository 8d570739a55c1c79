/*
 * Runs the soap step of the bath scene on a child of a draggable tool. The parent forwards presses
 * to OnParentPressed and releases to OnParentRelease, and these set the pressed flag and the boo
 * visuals. While the tool is held over a collider tagged "soap", each physics step adds 0.003 to
 * the body overlay's alpha and to the progress bar. Each step also lowers GamePlay.booDirt and
 * raises health and XP. Starting from alpha 0, the finish threshold is reached after 334 steps,
 * about 6.7 s at Unity's default 0.02 s fixed step. Finishing saves the dirt value, spawns coins,
 * locks the tool and asks BathScene to activate item "1".
 */
using UnityEngine;

public class Soap : MonoBehaviour {

	public GameObject gesture;
	bool toolDone;
	public UITexture bodyITem;
	public UIProgressBar progressBar;
	public GameObject BubbleParticle;
	bool pressed;
	public Animator boo;
	public UI2DSprite booImage;
	public Sprite booNormalImage;
	public GameObject booEyes;
	public GameObject placementItem;
	public GameObject healthParticle;

	void Start () {
	
	}
	

	void Update () {
	
	}

	public void OnParentPressed()
	{
		SoundManager.Instance.PlaySoapApplySound ();
		booEyes.SetActive (true);
		booImage.sprite2D = booNormalImage;
		booImage.MakePixelPerfect ();
		pressed = true;
		gesture.SetActive (false);
		progressBar.transform.parent.gameObject.SetActive (true);

	}


	public void OnParentRelease()
	{
		SoundManager.Instance.StopInGameLoop ();
		healthParticle.SetActive (false);
		booEyes.SetActive (false);
		// Stops the sprite animation so the normal sprite set next stays on screen.
		booImage.gameObject.GetComponent<UI2DSpriteAnimation> ().enabled = false;
		booImage.sprite2D = booNormalImage;
		booImage.MakePixelPerfect ();
		pressed = false;
		boo.enabled = false;
		// A disabled Animator leaves its last pose applied, so the scale is reset by hand.
		boo.transform.localScale = new Vector3(1,1,1);

		// The hint gesture comes back only while the soap step is still unfinished.
		if (toolDone == false) {
			gesture.SetActive (true);
		}
	}


	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "soap" && pressed == true) 
		{
			boo.enabled = true;
			bodyITem.alpha += .003f;
			progressBar.value += .003f;


			// Dirt drops by 0.1 per step and can end below zero, for example 0.05 becomes -0.05.
			// Health rises by 0.001 per step only while it is under 100.
			if (GamePlay.booDirt > 0) {
				GamePlay.booDirt -= .1f;
				if (GamePlay.booHealth < 100) {
					GamePlay.Instance.IncreaseXp ();
					GamePlay.booHealth += .001f;
					healthParticle.SetActive (true);
				}

			} else {
				healthParticle.SetActive (false);
			}

			BubbleParticle.SetActive (true);
			

			if (bodyITem.alpha > .999f) 
			{
				healthParticle.SetActive (false);
				GamePlay.Instance.SpawnCoins ();
				PlayerPrefs.SetFloat ("BooDirt", GamePlay.booDirt);
				SoundManager.Instance.PlayBooGigglingSound ();
				SoundManager.Instance.StopInGameLoop ();
				booEyes.SetActive (false);
				booImage.sprite2D = booNormalImage;
				booImage.MakePixelPerfect ();
				toolDone = true;
				boo.enabled = false;
				boo.transform.localScale = new Vector3(1,1,1);
				BubbleParticle.SetActive (false);
				progressBar.transform.parent.gameObject.SetActive (false);
				// Turning off both colliders stops further trigger calls and presses, and turning
				// off ToolController stops dragging.
				transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = false;
				gameObject.GetComponent<BoxCollider> ().enabled = false;
				BathScene.Instance.ActiveNextITem ("1");
				transform.parent.gameObject.GetComponent<ToolController> ().enabled = false;
				// Slides the parent to placementItem's world position over 0.7 seconds.
				TweenPosition.Begin (transform.parent.gameObject, .7f, placementItem.transform.position, true);

				// Invoke finds the method by its name string, so renaming ActiveOtherCOin breaks
				// this call without any compile error.
				Invoke ("ActiveOtherCOin", 1);
			}
				
		}
	}

	void ActiveOtherCOin()
	{
		print ("spawnOTherCoins");
		PlayerPrefs.SetFloat ("BooDirt", GamePlay.booDirt);
		GamePlay.Instance.SpawnCoins ();
	}

}
