using UnityEngine;

/// <summary>
/// The pet's main scene (tagged "GamePlay"): Boo's stats, coins and XP, shared by every care
/// scene, and the coins that the care actions drop.
/// </summary>
public class GamePlay : MonoBehaviour
{
    public static GamePlay Instance;

    public static float booHealth = 50, booHunger = 50, booEnergy = 50, booDirt;
    public static int coins, currentXp;

    public GameObject lampGesture;
    public bool isSleeping;
    public UILabel coinsText;
    public GameObject coinPrefab;
    // XP that each level takes.
    public int xpPerLevel = 10;

    void Awake()
    {
        Instance = this;
        coins = PlayerPrefs.GetInt("TotalCoins");
        booDirt = PlayerPrefs.GetFloat("BooDirt");
        // The lamp hint shows until the lamp is first used.
        lampGesture.SetActive(!PlayerPrefs.HasKey("LampGesture"));
    }

    void Start()
    {
        ShowCoins();
    }

    // Coins also change outside the shops (a picked-up coin, a coin pack).
    void Update()
    {
        coinsText.text = coins.ToString();
    }

    public void ShowCoins()
    {
        coinsText.text = coins.ToString();
        PlayerPrefs.SetInt("TotalCoins", coins);
    }

    /// <summary>
    /// Raises the saved "xpLevel" once currentXp reaches the level's XP; calling it again before
    /// more XP is earned changes nothing.
    /// </summary>
    public void IncreaseXp()
    {
        if (currentXp >= xpPerLevel)
        {
            currentXp -= xpPerLevel;
            PlayerPrefs.SetInt("xpLevel", PlayerPrefs.GetInt("xpLevel") + 1);
        }
    }

    /// <summary>
    /// Drops a coin where the coin prefab stands; Coinanim pays it out when tapped.
    /// </summary>
    public void SpawnCoins()
    {
        Instantiate(coinPrefab);
    }
}
