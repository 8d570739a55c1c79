/*
 * Runs the towel step of the bath scene, in the same way as the soap tool. While the tool is held
 * over a collider tagged "waterDrops", each physics step lowers the body overlay's alpha by 0.003
 * and adds 0.003 to the progress bar. When the overlay starts at alpha 1, it drops below 0.001
 * after 333 steps. Finishing saves dirt, spawns coins, locks the tool and asks BathScene to
 * activate "nextButton". OnTriggerExit stops the boo animation whenever the tool leaves the water
 * drops.
 */
using UnityEngine;

public class Towel : MonoBehaviour
{


	public GameObject gesture;
	bool toolDone;
	public UITexture bodyITem;
	public UIProgressBar progressBar;
	public Animator boo;
	bool pressed;
	public GameObject placementItem;
	public UI2DSprite booImage;
	public Sprite booNormalImage;
	public GameObject booEyes;
	public GameObject healthParticle;


	void Start ()
	{
        
	}
	
	
	void Update ()
	{
	
	}

	public void OnParentPressed()
	{
		SoundManager.Instance.PlayTowelApplySound ();
		booEyes.SetActive (true);
		booImage.sprite2D = booNormalImage;
		booImage.MakePixelPerfect ();
		gesture.SetActive (false);
		progressBar.transform.parent.gameObject.SetActive (true);
		pressed = true;
	}

	public void OnParentRelease()
	{
		SoundManager.Instance.StopInGameLoop ();
		healthParticle.SetActive (false);
		booEyes.SetActive (false);
		boo.enabled = false;
		pressed = false;
		boo.transform.localScale = new Vector3(1,1,1);

		// The hint gesture comes back only while the towel step is unfinished.
		if (toolDone == false) {
			gesture.SetActive (true);
		}
	}

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "waterDrops" && pressed == true) 
		{
			bodyITem.alpha -= .003f;
            boo.enabled = true;

			// Unlike the soap, the towel never lowers dirt. While dirt is positive, health rises
			// by 0.01 per step, up to just past 100. Otherwise dirt is clamped to zero, which also
			// clears any negative value left by the soap.
			if (GamePlay.booDirt > 0) 
			{
				if (GamePlay.booHealth < 100) {
					GamePlay.booHealth +=  0.01f;
					healthParticle.SetActive (true);
				}


			} else 
			{
            GamePlay.booDirt =  0;
				healthParticle.SetActive (false);
			}

            
			progressBar.value += .003f;
			if (bodyITem.alpha < .001f) 
			{

				PlayerPrefs.SetFloat ("BooDirt", GamePlay.booDirt);
				healthParticle.SetActive (false);
				GamePlay.Instance.SpawnCoins ();
				PlayerPrefs.SetFloat ("BooDirt", GamePlay.booDirt);
				SoundManager.Instance.PlayBooGigglingSound ();
				SoundManager.Instance.StopInGameLoop ();
				booEyes.SetActive (false);
				boo.transform.localScale = new Vector3(1,1,1);
				pressed = false;
				boo.enabled = false;
				toolDone = true;
				progressBar.transform.parent.gameObject.SetActive (false);
				// Disabling both colliders and ToolController ends trigger calls and dragging, so
				// this finish block runs only once.
				transform.parent.gameObject.GetComponent<BoxCollider> ().enabled = false;
				gameObject.GetComponent<BoxCollider> ().enabled = false;

				transform.parent.gameObject.GetComponent<ToolController> ().enabled = false;
				TweenPosition.Begin (transform.parent.gameObject, .7f, placementItem.transform.position, true);
				BathScene.Instance.ActiveNextITem ("nextButton");
				Invoke ("ActiveOtherCOin", 1);
			}

		}
	}

	void ActiveOtherCOin()
	{
		PlayerPrefs.SetFloat ("BooDirt", GamePlay.booDirt);
		GamePlay.Instance.SpawnCoins ();
	}

	/// <summary>
	/// Stops the animation even while the tool is still pressed, since OnTriggerStay only turns it
	/// back on during overlap.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "waterDrops") 
		{
            boo.enabled = false;
		}
	}
}
