using UnityEngine;

/// <summary>
/// Feeding: the fruit stock, and the plate where the next fruit to drag waits.
/// </summary>
public class EatingScene : PlateScene
{
    public static EatingScene Instance;

    /// <summary>
    /// Static, so the stock lasts across scene loads for the whole run.
    /// </summary>
    public static int numberOfBanana, numberOfPear, numberOfPineapple, numberOfgrapes, numberOfPeach,
        numberOfWaterMelon, numberOfApple, numberOfStrawbery, numberOfOranges;

    // The keys that the stock is saved under, in kind order.
    static readonly string[] keys = { "NumberOFBanana", "NumberOFPear", "NumberOFPineapple", "NumberOFGrapes", "NumberOFPeach",
        "NumberOFWaterMelon", "NumberOFApple", "NumberOFStrawbery", "NumberOFOrange" };

    /// <summary>
    /// A key never saved reads as 0; the exact key strings must stay, or saved stock is lost.
    /// </summary>
    void Awake()
    {
        Instance = this;
        numberOfBanana = PlayerPrefs.GetInt(keys[0]);
        numberOfPear = PlayerPrefs.GetInt(keys[1]);
        numberOfPineapple = PlayerPrefs.GetInt(keys[2]);
        numberOfgrapes = PlayerPrefs.GetInt(keys[3]);
        numberOfPeach = PlayerPrefs.GetInt(keys[4]);
        numberOfWaterMelon = PlayerPrefs.GetInt(keys[5]);
        numberOfApple = PlayerPrefs.GetInt(keys[6]);
        numberOfStrawbery = PlayerPrefs.GetInt(keys[7]);
        numberOfOranges = PlayerPrefs.GetInt(keys[8]);
    }

    /// <summary>
    /// Must list the kinds in the order of keys and of items, kind 1 first.
    /// </summary>
    protected override int[] Counts()
    {
        return new[] { numberOfBanana, numberOfPear, numberOfPineapple, numberOfgrapes, numberOfPeach,
            numberOfWaterMelon, numberOfApple, numberOfStrawbery, numberOfOranges };
    }

    /// <summary>
    /// Call after a purchase changes the static counts; it saves them.
    /// </summary>
    public void ShowNumberOfFruits()
    {
        ShowPurchase(keys);
    }

    public void SpawnNewFruit()
    {
        SpawnFirstInStock();
    }
}
