/*
 * Plays the game's audio through two sources: the required AudioSource on this object for the
 * background track and overlapping one-shots, and inGameLoopAudioSource for action sounds that
 * replace one another. Only one copy is kept across scene loads, and other scripts reach it
 * through the static Instance. Every action method stops the loop source before starting its own
 * clip. The background methods only choose a clip, and Start begins playback. Mute state is
 * applied to both sources together.
 */
using UnityEngine;

/// <summary>
/// RequireComponent guarantees that every GetComponent&lt;AudioSource&gt;() call below finds a
/// source on this object.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour {

    /// <summary>
    /// Read once in Start to set both sources' mute state. Later changes go through PlayMuteSound
    /// and PlayUnMuteSound, which also update this flag.
    /// </summary>
    public bool isSound = true;

    private static SoundManager instance;

    /// <summary>
    /// The first read searches the scene and caches the result. If no SoundManager exists, it
    /// returns null and searches again on the next read.
    /// </summary>
    public static SoundManager Instance {
        get {
            if (instance == null)
                instance = FindObjectOfType<SoundManager> ();
           
                return instance;
        }
        set {

            instance = value;
        }
    }

    void Awake () {
       
       
                // Counts the active objects tagged SoundManager. When there is more than one, this
                // copy destroys itself, so the copy carried over from an earlier scene keeps
                // playing.
                if (GameObject.FindGameObjectsWithTag ("SoundManager").Length > 1) {
                        Destroy (gameObject);
                } else {
                        DontDestroyOnLoad (gameObject);
                }
          
    }

    /// <summary>
    /// Kept apart from the main source so that stopping an action sound leaves the background track
    /// and one-shots running.
    /// </summary>
    public AudioSource inGameLoopAudioSource;
    /// <summary>
    /// Chooses at Start whether the menu track or the game track is loaded into the main source.
    /// </summary>
    public bool isMultipleSounds;
    /// <summary>
    /// The three clips that BooEatingMedicineSound chooses among at random.
    /// </summary>
    public AudioClip Medicineeatingsound1;
    public AudioClip Medicineeatingsound2;
    public AudioClip Medicineeatingsound3;

    

    /// <summary>
    /// Most methods below check their clip first, so leaving one of these unassigned turns its
    /// method into a silent no-op.
    /// </summary>
    public AudioClip buttonClickSound1, Gridclicksound, boohappySound, boogigglingSound, booeatingSound, boojumpSound,
                                                boosleepingSound, bootimetotakebathSound,
                                                boohungrySound, boonothungrySound, boowanttoeatfruitsSound,
                                                boodressupSound, booroomdecorationSound, booawsomewallsSound,
                                                boonicefloorSound, boolooklikenewroomSound,
                                                boocleanmeSound, boodontwantbittermedicinesSound,
                                                booinfeverhelpmeSound, booparktimeSound, boogotfruitsSound, boogotcointsSound,
                                                boogrownupSound, booneedmorecoinsSound, booawsomeSound, booniceSound,
                                                boowaogreateSound, playbuttonSound, poopClickSound, titleSound, 
                                                levelFailedSound, levelSuccessSound, popUpSound, iapSuccessSound, dailyBonusSound,
                                                jumpSound, freeFallDeadSound, miniGameButtonClickSound, 
                                                characterIntoSeaSound, booBoxesGameOverSound, tapMissedSound, booDieSound, 
                                                creamApplySound, soapApplySound, showerApplySound, towelApplySound;

    /// <summary>
    /// Each of these is only assigned to the main source by its method; none of those methods calls
    /// Play.
    /// </summary>
    public AudioClip menuBGSound, gameBGSound, endGameBGSound;

    void Start () {

            if (!isSound) {
                    GetComponent<AudioSource> ().mute = true;
            } else {
                    GetComponent<AudioSource> ().mute = false;
            }
            inGameLoopAudioSource.mute = !isSound;
            // Each of these calls only assigns a clip, and the Play below starts it.
            if (isMultipleSounds) {
                PlayMenuBackgroundSound ();    
            } else {
                PlayBackgroundSound ();
            }


            // Skipping Play when the source is already running avoids restarting a track that is
            // playing.
            if (!GetComponent<AudioSource> ().isPlaying) {
                       GetComponent<AudioSource> ().Play ();
            } 
    }

    /// <summary>
    /// The loop source is stopped before the clip is checked, so a missing cream clip still
    /// silences the previous action sound.
    /// </summary>
    public void PlayCreamApplySound () {
        StopInGameLoop ();
        if (creamApplySound) {
            inGameLoopAudioSource.clip = creamApplySound;
            inGameLoopAudioSource.Play ();
        }
    }

    /// <summary>
    /// Also called when the character falls asleep in the bed scene, and BedScene stops the same
    /// source on waking.
    /// </summary>
    public void PlayBooSleepingSound () {
        StopInGameLoop ();
        if (boosleepingSound) {
            inGameLoopAudioSource.clip = boosleepingSound;
            inGameLoopAudioSource.Play ();
        }
    }

    public void PlaySoapApplySound () {
        StopInGameLoop ();
        if (soapApplySound) {
            inGameLoopAudioSource.clip = soapApplySound;
            inGameLoopAudioSource.Play ();
        }
    }

    public void PlayShowerApplySound () {
        StopInGameLoop ();
        if (showerApplySound) {
            inGameLoopAudioSource.clip = showerApplySound;
            inGameLoopAudioSource.Play ();
        }
    }
    public void PlayTowelApplySound () {
        StopInGameLoop ();
        if (towelApplySound) {
            inGameLoopAudioSource.clip = towelApplySound;
            inGameLoopAudioSource.Play ();
        }
    }

    /// <summary>
    /// Touches only the loop source, so the background track and one-shots on the main source carry
    /// on.
    /// </summary>
    public void StopInGameLoop () {
        inGameLoopAudioSource.Stop ();
    }

    /// <summary>
    /// Changes which clip the main source holds but starts nothing.
    /// </summary>
    public void PlayBackgroundSound () {
        if (gameBGSound) {
            GetComponent<AudioSource> ().clip = gameBGSound;
        }
    }

    /// <summary>
    /// Like PlayBackgroundSound, this only assigns the end-game clip to the main source.
    /// </summary>
    public void PlayEndGameSound () {
        if (endGameBGSound) {
            GetComponent<AudioSource> ().clip = endGameBGSound;
        }
    }

    public void PlayMenuBackgroundSound () {
        if (menuBGSound) {
            GetComponent<AudioSource> ().clip = menuBGSound;
        }
    }

    /// <summary>
    /// Writes a log line on every click in addition to playing the clip.
    /// </summary>
    public void PlayButtonClickSound () {
        if (buttonClickSound1) {
            Debug.Log("Sound manager");
            GetComponent<AudioSource> ().PlayOneShot (buttonClickSound1);
        }
    }

    public void BooEatingMedicineSound () {
       
        // The integer overload of Random.Range excludes the upper bound, so random is 0, 1 or 2
        // with equal chance, and the three branches cover every result.
        int random = Random.Range (0, 3);
        if (random == 0) {
            GetComponent<AudioSource> ().PlayOneShot (Medicineeatingsound1);
        } else if (random == 1)
        {
            GetComponent<AudioSource>().PlayOneShot(Medicineeatingsound2);
        }
        else if (random == 2)
        {
            GetComponent<AudioSource>().PlayOneShot(Medicineeatingsound3);
        }
       
    }
 

    /// <summary>
    /// One-shots on the main source play over the background track without replacing its clip, and
    /// they fall silent whenever that source is muted.
    /// </summary>
    public void PlayBooHappySound () {
        if (boohappySound) {
            GetComponent<AudioSource> ().PlayOneShot (boohappySound);
        }
    }
    /// <summary>
    /// Same one-shot pattern as the methods around it, using the grid click clip.
    /// </summary>
    public void GridSoundSound()
    {
        if (Gridclicksound)
        {
            GetComponent<AudioSource>().PlayOneShot(Gridclicksound);
        }
    }
    public void PlayBooGigglingSound () {
        if (boogigglingSound) {
            GetComponent<AudioSource> ().PlayOneShot (boogigglingSound);
        }
    }

    public void PlayBooEatingSound () {
        if (booeatingSound) {
            GetComponent<AudioSource> ().PlayOneShot (booeatingSound);
        }
    }

    public void PlayBooJumpSound () {
        if (boojumpSound) {
            GetComponent<AudioSource> ().PlayOneShot (boojumpSound);
        }
    }

    

    /// <summary>
    /// Like the other spoken lines, this can overlap a sound already playing, because PlayOneShot
    /// does not stop earlier one-shots.
    /// </summary>
    public void PlayBooTimeToTakeBathSound () {
        if (bootimetotakebathSound) {
            GetComponent<AudioSource> ().PlayOneShot (bootimetotakebathSound);
        }
    }

    public void PlayBooHungrySound () {
        if (boohungrySound) {
            GetComponent<AudioSource> ().PlayOneShot (boohungrySound);
        }
    }

    public void PlayBooNotHungrySound () {
        if (boonothungrySound) {
            GetComponent<AudioSource> ().PlayOneShot (boonothungrySound);
        }
    }

    public void PlayBooWantToEatFruitsSound () {
        if (boowanttoeatfruitsSound) {
            GetComponent<AudioSource> ().PlayOneShot (boowanttoeatfruitsSound);
        }
    }

    public void PlayBooDressUpTimeSound () {
        if (boodressupSound) {
            GetComponent<AudioSource> ().PlayOneShot (boodressupSound);
        }
    }

    public void PlayBooRoomDecorationSound () {
        if (booroomdecorationSound) {
            GetComponent<AudioSource> ().PlayOneShot (booroomdecorationSound);
        }
    }

    public void PlayBooAwsomeWallsSound () {
        if (booawsomewallsSound) {
            GetComponent<AudioSource> ().PlayOneShot (booawsomewallsSound);
        }
    }

    public void PlayBooNiceFloorSound () {
        if (boonicefloorSound) {
            GetComponent<AudioSource> ().PlayOneShot (boonicefloorSound);
        }
    }

    public void PlayBooLikeNewRoomSound () {
        if (boolooklikenewroomSound) {
            GetComponent<AudioSource> ().PlayOneShot (boolooklikenewroomSound);
        }
    }

    public void PlayBooPleaseCleaneMeSound () {
        if (boocleanmeSound) {
            GetComponent<AudioSource> ().PlayOneShot (boocleanmeSound);
        }
    }

    public void PlayBooDontWantBitterMedicinesSound () {
        if (boodontwantbittermedicinesSound) {
            GetComponent<AudioSource> ().PlayOneShot (boodontwantbittermedicinesSound);
        }
    }

    public void PlayBooInFeverSound () {
        if (booinfeverhelpmeSound) {
            GetComponent<AudioSource> ().PlayOneShot (booinfeverhelpmeSound);
        }
    }

    public void PlayBooParkTimeSound () {
        if (booparktimeSound) {
            GetComponent<AudioSource> ().PlayOneShot (booparktimeSound);
        }
    }
    public void PlayBooGotFruitsSound () {
        if (boogotfruitsSound) {
            GetComponent<AudioSource> ().PlayOneShot (boogotfruitsSound);
        }
    }
    public void PlayBooWaaoGreatSound () {
        if (boowaogreateSound) {
            GetComponent<AudioSource> ().PlayOneShot (boowaogreateSound);
        }
    }

    

    /// <summary>
    /// Plays boogotcointsSound as a one-shot when it is assigned.
    /// </summary>
    public void PlayBooGotCoinsSound () {
         if (boogotcointsSound) {
            GetComponent<AudioSource> ().PlayOneShot (boogotcointsSound);
        }
    }
    public void PlayBooIsGrownUpSound () {
        if (boogrownupSound) {
            GetComponent<AudioSource> ().PlayOneShot (boogrownupSound);
        }
    }

    /// <summary>
    /// Plays booneedmorecoinsSound, a different clip from the coins-gained sound above.
    /// </summary>
    public void PlayBooNeedMOreCoinsSound () {
         if (booneedmorecoinsSound) {
            GetComponent<AudioSource> ().PlayOneShot (booneedmorecoinsSound);
        }
    }
    public void PlayBooAwsomeound () {
        if (booawsomeSound) {
            GetComponent<AudioSource> ().PlayOneShot (booawsomeSound);
        }
    }

    public void PlayBooNiceSound () {
        if (booniceSound) {
            GetComponent<AudioSource> ().PlayOneShot (booniceSound);
        }
    }

    public void PlayPoopClickSound () {
        if (poopClickSound) {
            GetComponent<AudioSource> ().PlayOneShot (poopClickSound);
        }
    }

     /// <summary>
     /// Plays playbuttonSound, a different clip from buttonClickSound1, which PlayButtonClickSound
     /// uses.
     /// </summary>
     public void PlayButtonSound () {
         if (playbuttonSound) {
            GetComponent<AudioSource> ().PlayOneShot (playbuttonSound);
        }
    }

    public void PlayTitleSound () {
        if (titleSound) {
            GetComponent<AudioSource> ().PlayOneShot (titleSound);
        }
    }

     public void PlayLevelFailedSound () {
         if (levelFailedSound) {
            GetComponent<AudioSource> ().PlayOneShot (levelFailedSound);
        }
    }

     public void PlayLevelCompleteSound () {
         if (levelSuccessSound) {
            GetComponent<AudioSource> ().PlayOneShot (levelSuccessSound);
        }
    }
    public void PlayPopUpSound () {
        if (popUpSound) {
            GetComponent<AudioSource> ().PlayOneShot (popUpSound);
        }
    }

    /// <summary>
    /// Plays iapSuccessSound as a one-shot on the main source.
    /// </summary>
    public void PlayIAPSucessSound () {
         if (iapSuccessSound) {
            GetComponent<AudioSource> ().PlayOneShot (iapSuccessSound);
        }
    }

    public void PlayDailyBonusSound () {
         if (dailyBonusSound) {
            GetComponent<AudioSource> ().PlayOneShot (dailyBonusSound);
        }
    }

    public void PlayJumpSound () {
         if (jumpSound) {
            GetComponent<AudioSource> ().PlayOneShot (jumpSound);
        }
    }

    /// <summary>
    /// Uses the main source, so it does not interrupt an action sound on the loop source.
    /// </summary>
    public void PlayFreeFallDeadSound () {
        if (freeFallDeadSound) {
            GetComponent<AudioSource> ().PlayOneShot (freeFallDeadSound);
        }
    }

    public void PlayMiniGameButtonClickSound () {
        if (miniGameButtonClickSound) {
            GetComponent<AudioSource> ().PlayOneShot (miniGameButtonClickSound);
        }
    }

    public void PlayCharacterIntoSeaSound () {
        if (characterIntoSeaSound) {
            GetComponent<AudioSource> ().PlayOneShot (characterIntoSeaSound);
        }
    }

    /// <summary>
    /// Plays booBoxesGameOverSound only when that clip is assigned.
    /// </summary>
    public void PlayBooBoxesGameOverSound () {
         if (booBoxesGameOverSound) {
            GetComponent<AudioSource> ().PlayOneShot (booBoxesGameOverSound);
        }
    }

    public void PlayTapMissedSound () {
        if (tapMissedSound) {
            GetComponent<AudioSource> ().PlayOneShot (tapMissedSound);
        }
    }

    /// <summary>
    /// Last of the one-shot methods; like the rest it does nothing when its clip is unassigned.
    /// </summary>
    public void PlayBooDieSound () {
        if (booDieSound) {
            GetComponent<AudioSource> ().PlayOneShot (booDieSound);
        }
    }


    /// <summary>
    /// Mutes the main source, which silences both the background track and any one-shots played on
    /// it, and the loop source of the action sounds. isSound keeps the state for reading elsewhere.
    /// </summary>
    public void PlayMuteSound () {
	    isSound = false;
	    GetComponent<AudioSource> ().mute = true;
	    inGameLoopAudioSource.mute = true;
    }

    /// <summary>
    /// Unmutes both sources together, whatever each one's state was before.
    /// </summary>
    public void PlayUnMuteSound () {
	    isSound = true;
	    GetComponent<AudioSource> ().mute = false;
	    inGameLoopAudioSource.mute = false;
    }
}
