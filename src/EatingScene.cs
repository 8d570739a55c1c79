using UnityEngine;

/// <summary>
/// Feeding: the fruit stock, and the plate where the next fruit to drag waits.
/// </summary>
public class EatingScene : MonoBehaviour
{
    public static EatingScene Instance;

    public static int numberOfBanana, numberOfPear, numberOfPineapple, numberOfgrapes, numberOfPeach,
        numberOfWaterMelon, numberOfApple, numberOfStrawbery, numberOfOranges;

    // Index i holds fruit i + 1, as the fruit textures are named.
    public GameObject[] fruits;
    public UILabel[] fruitCounts;
    public Transform plate;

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

    void Start()
    {
        ShowNumberOfFruits();
        SpawnNewFruit();
    }

    int[] Counts()
    {
        return new[] { numberOfBanana, numberOfPear, numberOfPineapple, numberOfgrapes, numberOfPeach,
            numberOfWaterMelon, numberOfApple, numberOfStrawbery, numberOfOranges };
    }

    public void ShowNumberOfFruits()
    {
        int[] counts = Counts();
        for (int i = 0; i < fruitCounts.Length; i++)
        {
            fruitCounts[i].text = counts[i].ToString();
        }
    }

    /// <summary>
    /// Puts the first fruit still in stock on the plate.
    /// </summary>
    public void SpawnNewFruit()
    {
        int[] counts = Counts();
        for (int i = 0; i < fruits.Length; i++)
        {
            if (counts[i] > 0)
            {
                Instantiate(fruits[i], plate.position, Quaternion.identity).transform.parent = plate;
                return;
            }
        }
    }
}
