using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shows panels over the scene: a stack of shown panels, each made from the prefab of its state.
/// </summary>
public class GameNavigationController : MonoBehaviour
{
    public enum GameState { MainMenu, CoinsShop, RateUs, Store, WatchVideoPopUp, CongratzPopup, StoreCongratzPopup }

    public static GameNavigationController Instance;

    // Indexed by GameState.
    public GameObject[] panels;

    private Stack<GameState> states = new Stack<GameState>();
    private Stack<GameObject> shownPanels = new Stack<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    public void PushPanel(GameState state)
    {
        // A new copy each time, so the panel's Start runs again.
        GameObject panel = Instantiate(panels[(int)state]);
        panel.transform.parent = transform;
        states.Push(state);
        shownPanels.Push(panel);
    }

    public void PopMenu()
    {
        if (states.Count > 0)
        {
            states.Pop();
            Destroy(shownPanels.Pop());
        }
    }

    public GameState NavigationStackPeek()
    {
        return states.Count > 0 ? states.Peek() : GameState.MainMenu;
    }

    public void PopMenuToState(GameState state)
    {
        while (states.Count > 0 && states.Peek() != state)
        {
            PopMenu();
        }
        // The main menu lives in LogoScene; from any other scene it is loaded.
        if (state == GameState.MainMenu && SceneManager.GetActiveScene().name != "LogoScene")
        {
            SceneManager.LoadScene("LogoScene");
        }
    }
}
