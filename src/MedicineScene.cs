using UnityEngine;

/// <summary>
/// Medicine: the medicine stock, and the plate where the next medicine to drag waits.
/// </summary>
public class MedicineScene : PlateScene
{
    public static MedicineScene Instance;

    public static int numberOfMedicine1, numberOfMedicine2, numberOfMedicine3, numberOfMedicine4, numberOfMedicine5,
        numberOfMedicine6, numberOfMedicine7, numberOfMedicine8, numberOfMedicine9;

    void Awake()
    {
        Instance = this;
        numberOfMedicine1 = PlayerPrefs.GetInt("NumberOfMedicine1");
        numberOfMedicine2 = PlayerPrefs.GetInt("NumberOfMedicine2");
        numberOfMedicine3 = PlayerPrefs.GetInt("NumberOfMedicine3");
        numberOfMedicine4 = PlayerPrefs.GetInt("NumberOfMedicine4");
        numberOfMedicine5 = PlayerPrefs.GetInt("NumberOfMedicine5");
        numberOfMedicine6 = PlayerPrefs.GetInt("NumberOfMedicine6");
        numberOfMedicine7 = PlayerPrefs.GetInt("NumberOfMedicine7");
        numberOfMedicine8 = PlayerPrefs.GetInt("NumberOfMedicine8");
        numberOfMedicine9 = PlayerPrefs.GetInt("NumberOfMedicine9");
    }

    protected override int[] Counts()
    {
        return new[] { numberOfMedicine1, numberOfMedicine2, numberOfMedicine3, numberOfMedicine4, numberOfMedicine5,
            numberOfMedicine6, numberOfMedicine7, numberOfMedicine8, numberOfMedicine9 };
    }

    public void ShowNumberOfMedicines()
    {
        ShowCounts();
    }

    public void SpawnNewMedicine()
    {
        SpawnFirstInStock();
    }
}
