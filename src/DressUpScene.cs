/*
 * Runs the dress-up screen. A main grid opens one category's sub scroll view. Item buttons in that
 * view either dress the character with a hair/cap or hand/muffler texture, or, when the item is
 * locked, pass it to InAppPurchases and push the watch-video popup. Lock icons are hidden from the
 * GameManager dictionaries on Start and again through UpdateUIChanges. The last unlocked pick in
 * each category is saved to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class DressUpScene : MonoBehaviour
{

    /// <summary>
    /// Character layer for the chosen hair or cap; its texture, position and depth are replaced on
    /// each unlocked pick.
    /// </summary>
    public UITexture capsAndsHair;
    public UITexture handAndsmufflers;

    /// <summary>
    /// Indexed by the item's numeric name, so it needs an entry at every index that a hand/muffler
    /// button name can parse to.
    /// </summary>
    public Vector2[] handsAndMufflersPos;
    /// <summary>
    /// Read only for items "1" and "3", the only ones with a back layer.
    /// </summary>
    public Vector2[] handsAndMufflersBackPos;
    public UITexture handAndsmufflersBack;
    public Vector2[] hairsAndcapsPos;
    /// <summary>
    /// Shown only while item "27" is the chosen hair or cap.
    /// </summary>
    public GameObject hairsAndcapsBack;
    public GameObject mainGrid;
    /// <summary>
    /// Indexed by the parsed name of the main-grid button that was pressed.
    /// </summary>
    public GameObject[] subscrollViews;
    public GameObject backButton;
    /// <summary>
    /// Dictionary entry of the last clicked item, handed to InAppPurchases when that item is
    /// locked.
    /// </summary>
    BaseItem itemsToUnlock;

    /// <summary>
    /// Must follow the key order of hairCapsDictionary, because HideLocksOfUnlockedItems pairs them
    /// by position; child 0 of each object is its lock icon.
    /// </summary>
    public GameObject[] hairInGrid;
    public GameObject[] mufflerInGrid;
    // Use this for initialization
    void Awake()
    {
        // Set in Awake so the scene is landscape before its first frame.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    void Start()
    {
        AdvertisementManager._instance.showInterstitial();
        HideLocksOfUnlockedItems();
    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Button names must be integers. A button named "2" hides every sub view and then shows
    /// subscrollViews[2]; a name past the array's end throws before the back button appears.
    /// </summary>
    public void MainGridItem(GameObject obj)
    {
        obj.transform.localScale = new Vector3(1, 1, 1);
        mainGrid.SetActive(false);
        for (int i = 0; i < subscrollViews.Length; i++)
        {
            subscrollViews[i].SetActive(false);
        }
        subscrollViews[int.Parse(obj.name)].SetActive(true);
        backButton.SetActive(true);
        SoundManager.Instance.PlayButtonSound();
    }

    /// <summary>
    /// Undoes MainGridItem: it hides all sub views and shows the main grid again.
    /// </summary>
    public void BackButtonclick(GameObject obj)
    {
        obj.transform.localScale = new Vector3(1, 1, 1);
        for (int i = 0; i < subscrollViews.Length; i++)
        {
            subscrollViews[i].SetActive(false);
        }
        mainGrid.SetActive(true);
        backButton.SetActive(false);
        SoundManager.Instance.PlayButtonSound();
    }

    /// <summary>
    /// Uses a running counter, so the n-th dictionary key is matched to the n-th grid object. It
    /// only hides locks and never shows them again, so a lock reappears only when the scene
    /// reloads.
    /// </summary>
    void HideLocksOfUnlockedItems()
    {
        int i = 0;

        foreach (var hairKey in Singleton<GameManager>.Instance.hairCapsDictionary.Keys)
        {
            if (!Singleton<GameManager>.Instance.hairCapsDictionary[hairKey].isLocked)
            {
                hairInGrid[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            i++;
        }

        int k = 0;

        foreach (var mufflerKey in Singleton<GameManager>.Instance.armsAndMufflersDictionary.Keys)
        {
            if (!Singleton<GameManager>.Instance.armsAndMufflersDictionary[mufflerKey].isLocked)
            {
                mufflerInGrid[k].transform.GetChild(0).gameObject.SetActive(false);
            }

            k++;
        }
    }
    /// <summary>
    /// Unlocked items are applied straight away. Locked items change nothing on the character and
    /// only fill InAppPurchases before the popup opens.
    /// </summary>
    public void OnClickHairsCapsItem(GameObject obj)
    {
        SoundManager.Instance.GridSoundSound();
        itemsToUnlock = Singleton<GameManager>.Instance.hairCapsDictionary[obj.name];

        obj.transform.localScale = new Vector3(1, 1, 1);

        if (Singleton<GameManager>.Instance.hairCapsDictionary[obj.name].isLocked == false)
        {
            capsAndsHair.mainTexture = Resources.Load<Texture>("ScreenITems/hairsCaps/" + obj.name);
            capsAndsHair.MakePixelPerfect();
            // For example, name "5" loads ScreenITems/hairsCaps/5 and moves the layer to
            // hairsAndcapsPos[5].
            capsAndsHair.transform.localPosition = hairsAndcapsPos[int.Parse(obj.name)];
            if (obj.name == "27")
            {
                hairsAndcapsBack.SetActive(true);

            }
            else
            {
                hairsAndcapsBack.SetActive(false);
            }
            // Item "2" is drawn at depth 4, below the depth 6 used for every other hair or cap.
            if (obj.name == "2")
            {
                capsAndsHair.gameObject.GetComponent<UITexture>().depth = 4;
            }
            else
            {
                capsAndsHair.gameObject.GetComponent<UITexture>().depth = 6;
            }
            // Only unlocked picks reach this save, so the stored key always names an item that was
            // usable when chosen.
            PlayerPrefs.SetString("boohairsCaps", obj.name);
            Debug.Log(PlayerPrefs.GetString("boohairsCaps"));
        }
        else
        {
            // Logs the previous itemToUnlock before it is overwritten below.
            Debug.Log(InAppPurchases.Instance.itemToUnlock);
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = Singleton<GameManager>.Instance.hairCapsDictionary[obj.name].itemName;
            InAppPurchases.Instance.itemToUnlockTexture = obj.transform.gameObject.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
    }

    public void OnClickHandsAndMufflersItem(GameObject obj)
    {
        SoundManager.Instance.GridSoundSound();
        itemsToUnlock = Singleton<GameManager>.Instance.armsAndMufflersDictionary[obj.name];

        obj.transform.localScale = new Vector3(1, 1, 1);

        if (Singleton<GameManager>.Instance.armsAndMufflersDictionary[obj.name].isLocked == false)
        {
            obj.transform.localScale = new Vector3(1, 1, 1);
            handAndsmufflers.mainTexture = Resources.Load<Texture>("ScreenITems/handsmufflers/" + obj.name);
            handAndsmufflers.MakePixelPerfect();
            handAndsmufflers.transform.localPosition = handsAndMufflersPos[int.Parse(obj.name)];

            // Items "17" and "18" sit at the lower depth 4; all others use 6.
            if (obj.name == "17" || obj.name == "18")
            {
                handAndsmufflers.depth = 4;
            }
            else
            {
                handAndsmufflers.depth = 6;
            }
            // Items "1" and "3" get a second texture from the Back subfolder. Every other item
            // hides the back layer, so a back piece from an earlier pick does not stay on screen.
            if (obj.name == "1" || obj.name == "3")
            {
                handAndsmufflersBack.mainTexture = Resources.Load<Texture>("ScreenITems/handsmufflers/Back/" + obj.name);
                handAndsmufflersBack.MakePixelPerfect();
                handAndsmufflersBack.gameObject.SetActive(true);
                handAndsmufflersBack.transform.localPosition = handsAndMufflersBackPos[int.Parse(obj.name)];
            }
            else
            {
                handAndsmufflersBack.gameObject.SetActive(false);
            }
            PlayerPrefs.SetString("boohandsAndMufflers", obj.name);
            Debug.Log(PlayerPrefs.GetString("boohandsAndMufflers"));
        }
        else
        {
            Debug.Log(InAppPurchases.Instance.itemToUnlock);
            InAppPurchases.Instance.itemToUnlock = itemsToUnlock;
            InAppPurchases.Instance.itemToUnlockText = Singleton<GameManager>.Instance.armsAndMufflersDictionary[obj.name].itemName;
            InAppPurchases.Instance.itemToUnlockTexture = obj.transform.gameObject.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
    }
    /// <summary>
    /// Leaves the dress-up screen for LogoScene.
    /// </summary>
    public void HomeButtonClick()
    {
        SoundManager.Instance.PlayButtonSound();
        SceneManager.LoadScene("LogoScene");
    }

    /// <summary>
    /// Public entry for refreshing lock icons once an item's isLocked flag has changed elsewhere.
    /// </summary>
    public void UpdateUIChanges()
    {
        HideLocksOfUnlockedItems();
        Debug.Log("dRESSUP LOG");
    }

}
