/*
 * Runs a bed scene where each lamp click toggles the character between awake and asleep. Each
 * toggle swaps backgrounds, sprites and sleep effects and mirrors the state into
 * GamePlay.Instance.isSleeping. Enabling the scene always resets it to awake and shows the dirt
 * level read from PlayerPrefs.
 */
using UnityEngine;

public class BedScene : MonoBehaviour {

    bool  SleepingState;

    public GameObject sleepingBg, awakingBg, sweerDreams, zzz, mainCharacter, sleepingCharatcer; 
    public UITexture dirt;
	// Use this for initialization
	void Start () {

    }

	/// <summary>
	/// Stopping the loop silences any sleeping sound left playing from an earlier visit, because
	/// the scene reopens awake.
	/// </summary>
	void OnEnable () {
		SoundManager.Instance.StopInGameLoop ();
		SleepingState = false;
		sweerDreams.SetActive(false);
		zzz.SetActive(false);
		GamePlay.Instance.isSleeping = false;
		sleepingBg.SetActive(false);
		awakingBg.SetActive(true);

		sleepingCharatcer.SetActive(false);
		mainCharacter.SetActive(true);

		GamePlay.booDirt = PlayerPrefs.GetFloat ("BooDirt");
		// The stored dirt value becomes alpha by dividing by 100, so a stored 40 gives alpha 0.4.
		// Values of 100 or more are capped at 100 in GamePlay.booDirt and drawn fully opaque.
		if (GamePlay.booDirt < 100) {
			dirt.alpha = GamePlay.booDirt / 100;
		} else {
			GamePlay.booDirt = 100;
			dirt.alpha = 1;
		}
	}
	
	// Update is called once per frame
	void Update () {

     
     
	}

    public void OnLampClick()
    {
       
        // The flag flips on every click. True runs this waking branch and sets it false; false runs
        // the sleeping branch and sets it true.
        if (SleepingState)
        {
            // The first wake stores LampGesture and hides the hint. Later wakes find the key and
            // leave the hint alone.
            if (!PlayerPrefs.HasKey("LampGesture"))
            {
                print("if");
                PlayerPrefs.SetInt("LampGesture", 1);
                GamePlay.Instance.lampGesture.SetActive(false);
            }
            GamePlay.Instance.isSleeping = false;
            sleepingCharatcer.SetActive(false);
            mainCharacter.SetActive(true);

            SoundManager.Instance.StopInGameLoop();
            SleepingState = false;
            sweerDreams.SetActive(false);
            zzz.SetActive(false);
            sleepingBg.SetActive(false);
            awakingBg.SetActive(true);
        }
        else
        {
            print("else");
            sleepingCharatcer.SetActive(true);
            mainCharacter.SetActive(false);

            SleepingState = true;
            sweerDreams.SetActive(true);
            zzz.SetActive(true);
            sleepingBg.SetActive(true);
            awakingBg.SetActive(false);
            GamePlay.Instance.isSleeping = true;
            SoundManager.Instance.PlayBooSleepingSound();
        }
    }
}
