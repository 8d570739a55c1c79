using UnityEngine;

/// <summary>
/// Medicine: the medicine stock, and the plate where the next medicine to drag waits.
/// </summary>
public class MedicineScene : PlateScene
{
    public static MedicineScene Instance;

    /// <summary>
    /// Static, so the stock lasts across scene loads for the whole run.
    /// </summary>
    public static int numberOfMedicine1, numberOfMedicine2, numberOfMedicine3, numberOfMedicine4, numberOfMedicine5,
        numberOfMedicine6, numberOfMedicine7, numberOfMedicine8, numberOfMedicine9;

    // The keys that the stock is saved under, in kind order.
    static readonly string[] keys = { "NumberOfMedicine1", "NumberOfMedicine2", "NumberOfMedicine3", "NumberOfMedicine4", "NumberOfMedicine5",
        "NumberOfMedicine6", "NumberOfMedicine7", "NumberOfMedicine8", "NumberOfMedicine9" };

    /// <summary>
    /// A key never saved reads as 0; these exact key strings are the save keys, so renaming one
    /// starts its stock at 0.
    /// </summary>
    void Awake()
    {
        Instance = this;
        numberOfMedicine1 = PlayerPrefs.GetInt(keys[0]);
        numberOfMedicine2 = PlayerPrefs.GetInt(keys[1]);
        numberOfMedicine3 = PlayerPrefs.GetInt(keys[2]);
        numberOfMedicine4 = PlayerPrefs.GetInt(keys[3]);
        numberOfMedicine5 = PlayerPrefs.GetInt(keys[4]);
        numberOfMedicine6 = PlayerPrefs.GetInt(keys[5]);
        numberOfMedicine7 = PlayerPrefs.GetInt(keys[6]);
        numberOfMedicine8 = PlayerPrefs.GetInt(keys[7]);
        numberOfMedicine9 = PlayerPrefs.GetInt(keys[8]);
    }

    /// <summary>
    /// Must list the kinds in the order of keys and of the items array, kind 1 first.
    /// </summary>
    protected override int[] Counts()
    {
        return new[] { numberOfMedicine1, numberOfMedicine2, numberOfMedicine3, numberOfMedicine4, numberOfMedicine5,
            numberOfMedicine6, numberOfMedicine7, numberOfMedicine8, numberOfMedicine9 };
    }

    /// <summary>
    /// Call after a purchase changes the static counts; it saves them under the keys.
    /// </summary>
    public void ShowNumberOfMedicines()
    {
        ShowPurchase(keys);
    }

    public void SpawnNewMedicine()
    {
        SpawnFirstInStock();
    }
}
