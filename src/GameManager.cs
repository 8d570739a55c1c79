/*
 * Keeps game-wide state that lasts across scene loads: the player reference, pause and UI flags,
 * and six item catalogs keyed by string. The catalogs are loaded from DataProvider in Awake. Awake
 * also destroys any duplicate object tagged "GameManager" and keeps the first one alive across
 * scenes. PauseGame and UnPauseGame drive Unity's global Time.timeScale.
 */
using UnityEngine;
using System.Collections.Generic;



public class GameManager : Singleton<GameManager>
{
    public Player player;
    public bool moreappsavailable;

    public bool onUnlockCharacterClicked;

    public bool GameOver;
    public bool StopAnimation;

    public bool isPaused;

    public bool isSoundPaused;

    public Dictionary<string, BaseItem> hairCapsDictionary;
    public Dictionary<string, BaseItem> armsAndMufflersDictionary;
    public Dictionary<string, BaseItem> decorationsDictionary;
    public Dictionary<string, BaseItem> floorDictionary;
    public Dictionary<string, BaseItem> wallsDictionary;
    public Dictionary<string, BaseItem> fruitsDictionary;

    public void PauseGame()
    {
        isPaused = true;
        // A time scale of zero freezes everything driven by scaled time, including physics steps
        // and scaled-time animations, until UnPauseGame restores it to 1.
        Time.timeScale = 0f;
    }

    public void UnPauseGame()
    {
        isPaused = false;
        Time.timeScale = 1f;
    }

    void Awake()
    {
        // The tag search also finds this object, so a count above one means an earlier manager
        // already survived a scene load.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }

        isSoundPaused = false;

        // The catalogs are fetched again every time Awake runs.
        hairCapsDictionary = DataProvider.GetHairsCapsDictionary();
        armsAndMufflersDictionary = DataProvider.GetArmsAndMufflersDictionary();
        decorationsDictionary = DataProvider.GetDecorationsDictionary();
        floorDictionary = DataProvider.GetFloorDictionary();
        wallsDictionary = DataProvider.GetWallsDictionary();
        fruitsDictionary = DataProvider.GetFruitsDictionary();
    }

    public void OnDestroy()
    {

        // The flag on the Singleton base is set only once no object with the GameManager tag
        // remains.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
        {
            Singleton<GameManager>.applicationIsQuitting = true;

        }
    }

    public void ActiveMoreApps()
    {
        moreappsavailable = true;
    }
}
