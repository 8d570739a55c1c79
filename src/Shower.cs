/*
 * Runs one bathing tool. Pressing it starts shower particles, a two-frame bathing sprite animation
 * and the progress bar. While it is pressed and overlapping a "soap"-tagged trigger, each physics
 * step raises the progress bar, fades the soap and dirt textures, and lowers booDirt. Once that
 * soap object's UITexture alpha falls under 0.001 the tool finishes: it resets the sprite,
 * disables its own colliders, tweens its parent to placementItem, and calls
 * BathScene.Instance.ActiveNextITem with "2".
 */
using UnityEngine;

public class Shower : MonoBehaviour {
	public GameObject gesture;
	/// <summary>
	/// This is set only on finishing; after that, a release no longer brings the gesture hint back.
	/// </summary>
	private bool toolDone;
	
	public UITexture bodyITem;
	public UITexture bodysoap;
	public UITexture bodydirt;
	
	public UIProgressBar progressBar;
	public GameObject BubbleParticle;
	public Animator boo;
	
	private bool pressed;
	public GameObject placementItem;
	
	public UI2DSprite booImage;
	public Sprite[] boobathingAnimation;
	public Sprite booNormalImage;
	public GameObject booEyes;
	public GameObject showerParticle;
	public GameObject healthParticle;
	void Start () {	
	}
	
	void Update () {
	}
	
	public void OnParentPressed() { 
		SoundManager.Instance.PlayShowerApplySound ();
		showerParticle.gameObject.GetComponent<ParticleEmitter>().emit = true;
		booEyes.SetActive (true);
		booImage.sprite2D = boobathingAnimation [0];
		booImage.MakePixelPerfect();
		booImage.gameObject.GetComponent<UI2DSpriteAnimation> ().frames [0] = boobathingAnimation [0];
		booImage.gameObject.GetComponent<UI2DSpriteAnimation> ().frames [1] = boobathingAnimation [1];
		booImage.gameObject.GetComponent<UI2DSpriteAnimation> ().enabled=true;
		gesture.SetActive(false);
		progressBar.transform.parent.gameObject.SetActive(true);
		pressed = true;
	}
	
	public void OnParentRelease() {  
		showerParticle.gameObject.GetComponent<ParticleEmitter>().emit = false;
		healthParticle.SetActive(false);
		
		SoundManager.Instance.StopInGameLoop ();
		
		booEyes.SetActive(false);
		booImage.gameObject.GetComponent<UI2DSpriteAnimation> ().enabled=false;
		booImage.sprite2D = booNormalImage;
		booImage.MakePixelPerfect();
		
		boo.enabled=false;
		
		pressed = false;
		boo.transform.localScale = new Vector3(1,1,1);
		
		if(!toolDone){
			gesture.SetActive(true);
		}
	}
	
		
	/// <summary>
	/// OnTriggerStay runs once per physics step for each overlapping collider, so every change
	/// below scales with physics steps rather than time held: the progress bar gains 0.003 per step
	/// and fills after about 334 steps.
	/// </summary>
	void OnTriggerStay(Collider other){
		if (other.gameObject.tag== "soap" && pressed==true){
			
			bodyITem.alpha+=0.003f;
			
			boo.enabled=true;			
			progressBar.value+=0.003f;
			
			bodysoap.alpha-=0.003f;
			bodydirt.alpha-=0.003f;
			
			// Dirt can go briefly negative: 0.05 minus 0.1 is -0.05, and the next step's else
			// branch resets it to 0. Health gains 0.01 per step only while it is under 100.
			if (GamePlay.booDirt > 0) {
				GamePlay.booDirt = GamePlay.booDirt - 0.1f;
				if (GamePlay.booHealth < 100) {
					GamePlay.booHealth = GamePlay.booHealth + 0.01f;
					GamePlay.Instance.IncreaseXp();
					healthParticle.SetActive(true);
				}
			} else {
				GamePlay.booDirt = 0;
				healthParticle.SetActive(false);
			}
				
			BubbleParticle.SetActive(true);
			
			if(other.gameObject.GetComponent<UITexture>().alpha < 0.001f){
				GamePlay.Instance.SpawnCoins();
				PlayerPrefs.SetFloat("BooDirt", GamePlay.booDirt);
				SoundManager.Instance.PlayBooGigglingSound ();
				healthParticle.SetActive (false);
				SoundManager.Instance.StopInGameLoop ();
				showerParticle.gameObject.GetComponent<ParticleEmitter>().emit = false;
				booEyes.SetActive (false);
				booImage.gameObject.GetComponent<UI2DSpriteAnimation> ().enabled = false;
				booImage.sprite2D = booNormalImage;
				booImage.MakePixelPerfect ();
				pressed = false;
				BubbleParticle.SetActive (false);
				boo.enabled = false;
				boo.transform.localScale = new Vector3 (1, 1, 1);
				toolDone = true;
				progressBar.transform.parent.gameObject.SetActive (false);
				// With this object's collider off, OnTriggerStay stops firing, so this finishing
				// branch runs once.
				transform.parent.gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				transform.parent.gameObject.GetComponent<ToolController>().enabled = false;
				TweenPosition.Begin (transform.parent.gameObject, 0.7f, placementItem.transform.position, true);
				
				BathScene.Instance.ActiveNextITem("2");
				// A second SpawnCoins call and dirt save follow one second later through
				// ActiveOtherCOin.
				Invoke ("ActiveOtherCOin",1.0F);
			}
			
		}
	}
	
	void ActiveOtherCOin(){
		
		GamePlay.Instance.SpawnCoins();
		PlayerPrefs.SetFloat("BooDirt", GamePlay.booDirt);	
	}
	
	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "soap") {
			boo.enabled=false;
		}
	}
}
