/*
 * Runs the main menu: it locks the screen to landscape on wake, shows the restore button on start
 * and schedules the title sound one second later. Each button handler first sets the pressed
 * object's scale to 1 and plays a click sound. It then loads the main scene after a delay, pushes
 * a panel through GameNavigationController, asks the advertisement manager for more apps, or
 * restores purchases. Update turns on the more-apps button once GameManager reports it is
 * available. The sound toggle uses AudioListener.volume as a global mute.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuPanel : BasePanel {
	
	public GameObject musicOff;
	public GameObject musicOn;
	string rateUsURL;

	public GameObject moreAppsButton,restoreButton;
	void Awake(){
		// Done in Awake so the orientation is set before any Start runs.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
	void Start () {

		restoreButton.SetActive (true);
		// Invoke finds the method by its string name, so renaming PlayTitleSound stops the call
		// without any compile error.
		Invoke ("PlayTitleSound",1.0f);

	}
	void PlayTitleSound(){
	}

	void Update(){
		// Runs every frame, and nothing here turns the button back off, so once the flag is true
		// the button stays white and clickable.
		if (Singleton<GameManager>.Instance.moreappsavailable) {
						moreAppsButton.gameObject.GetComponent<UITexture> ().color = Color.white;
						moreAppsButton.gameObject.GetComponent<BoxCollider> ().enabled = true;
				}

	}





	public void OnClickPlay(GameObject obj){
		obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		SoundManager.Instance.PlayButtonSound();

	
		// The scene load waits one second. The string must match the selectionPanel method name
		// exactly.
		Invoke ("selectionPanel", 1.0f);

	}

	void selectionPanel(){
		SceneManager.LoadScene("MainScene");
	}
	public void OnClickMoreGames(GameObject obj){
		obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		SoundManager.Instance.PlayButtonClickSound();
		AdvertisementManager._instance.showMoreApps();
	}
	
	public void OnStoreButton(GameObject obj){
		obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CoinsShop);


		
	}
	public void OnRestoreButton(GameObject obj){
		obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		SoundManager.Instance.PlayButtonClickSound();
		InAppPurchases.Instance.restorePurchases();
		
		
		
	}
	public void OnClickFeedBack(GameObject obj){
		obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUs);
		
		
		
	}
	 
	public void SoundOnBtnCallBack(GameObject obj){
		
		obj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		SoundManager.Instance.PlayButtonClickSound();
	
		// The exact compare to 0 holds because this handler only writes 0 or 1. Any other nonzero
		// volume set elsewhere falls into the else branch and mutes.
		if (AudioListener.volume == 0) {
						AudioListener.volume = 1.0f;
						musicOff.SetActive(false);
						musicOn.SetActive(true);
				} else {
						AudioListener.volume = 0;
						musicOff.SetActive(true);
						musicOn.SetActive(false);
				}
	}
}
