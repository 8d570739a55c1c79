/*
 * Forces landscape in Awake and loads LogoScene one second after Start. playSlideIn and playHaha
 * play their clips as one-shots on this object's AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LogoScript : MonoBehaviour
{
	public AudioClip slidein,haha;
	// Use this for initialization
	void Awake ()
	{
		Screen.orientation = ScreenOrientation.Landscape;
	}

	void Start ()
	{
		Invoke ("SwitchScene", 1);	
	}

	void SwitchScene ()
	{
		SceneManager.LoadScene ("LogoScene");
	}

	public void playSlideIn ()
	{
		GetComponent<AudioSource> ().PlayOneShot (slidein);
	}

	public void playHaha ()
	{
		GetComponent<AudioSource> ().PlayOneShot (haha);
	}

	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
