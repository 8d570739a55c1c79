using UnityEngine;

/// <summary>
/// Feeding: the fruit stock, and the plate where the next fruit to drag waits.
/// </summary>
public class EatingScene : PlateScene
{
    public static EatingScene Instance;

    public static int numberOfBanana, numberOfPear, numberOfPineapple, numberOfgrapes, numberOfPeach,
        numberOfWaterMelon, numberOfApple, numberOfStrawbery, numberOfOranges;

    void Awake()
    {
        Instance = this;
        numberOfBanana = PlayerPrefs.GetInt("NumberOFBanana");
        numberOfPear = PlayerPrefs.GetInt("NumberOFPear");
        numberOfPineapple = PlayerPrefs.GetInt("NumberOFPineapple");
        numberOfgrapes = PlayerPrefs.GetInt("NumberOFGrapes");
        numberOfPeach = PlayerPrefs.GetInt("NumberOFPeach");
        numberOfWaterMelon = PlayerPrefs.GetInt("NumberOFWaterMelon");
        numberOfApple = PlayerPrefs.GetInt("NumberOFApple");
        numberOfStrawbery = PlayerPrefs.GetInt("NumberOFStrawbery");
        numberOfOranges = PlayerPrefs.GetInt("NumberOFOrange");
    }

    protected override int[] Counts()
    {
        return new[] { numberOfBanana, numberOfPear, numberOfPineapple, numberOfgrapes, numberOfPeach,
            numberOfWaterMelon, numberOfApple, numberOfStrawbery, numberOfOranges };
    }

    public void ShowNumberOfFruits()
    {
        ShowCounts();
    }

    public void SpawnNewFruit()
    {
        SpawnFirstInStock();
    }
}
