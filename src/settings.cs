/*
 * In-game settings menu: the settings button slides the home, replay and music buttons in or out
 * with tweens, and the music button mutes or unmutes all audio through AudioListener.volume,
 * swapping its icon to match. musicImages[0] is the muted icon and musicImages[1] the audible one.
 */
using UnityEngine;
using UnityEngine.UI;

public class settings : MonoBehaviour {
	public GameObject home ;
	public GameObject replay ;
	private bool isPressed;
	public GameObject musicOn;
	public GameObject musicOff;
	private bool soundPressed;
	public UITexture[] musicImages;

	void Start(){
		if (AudioListener.volume == 0) {
			musicOn.GetComponent<UITexture>().mainTexture = musicImages[0].mainTexture;
		}else{
			musicOn.GetComponent<UITexture>().mainTexture = musicImages[1].mainTexture;
		}
	}

	void Update () {
		
		}

	public void OnSettingsClicked(){
		SoundManager.Instance.PlayButtonSound();
		// isPressed records whether the buttons are shown, so each click plays the opposite
		// direction of the previous one.
		if (!isPressed) {
			home.GetComponent<TweenPosition>().PlayForward();
			replay.GetComponent<TweenPosition>().PlayForward();
			musicOn.GetComponent<TweenPosition>().PlayForward();
			isPressed = true;
		}else if (isPressed){
			home.GetComponent<TweenPosition>().PlayReverse();
			replay.GetComponent<TweenPosition>().PlayReverse();
			musicOn.GetComponent<TweenPosition>().PlayReverse();
			isPressed = false;
		}
	}

	public void OnHomeButtonClicked(){
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}

	public void OnReplayButtonClicked(){
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.Instance.NavigationStackPeek ());
	}

	public void SoundOnBtnCallBack(){
		// Only a volume of exactly 0 counts as muted; any other value is treated as on, and muting
		// sets it to 0.
		if (AudioListener.volume == 0) {
			SoundManager.Instance.PlayButtonSound();
			AudioListener.volume =1;
			musicOn.GetComponent<UITexture>().mainTexture = musicImages[1].mainTexture;
		}else{
			AudioListener.volume =0;
			musicOn.GetComponent<UITexture>().mainTexture = musicImages[0].mainTexture;
		}
	}
}
