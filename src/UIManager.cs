using UnityEngine;

public class UIManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void start(){
		SoundManager.Instance.PlayButtonSound();
		// Loads the scene by name, so it must be in the build settings.
		Application.LoadLevel("LogoScene");
	}
}
