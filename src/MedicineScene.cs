using UnityEngine;

/// <summary>
/// Medicine: the medicine stock, and the plate where the next medicine to drag waits.
/// </summary>
public class MedicineScene : MonoBehaviour
{
    public static MedicineScene Instance;

    public static int numberOfMedicine1, numberOfMedicine2, numberOfMedicine3, numberOfMedicine4, numberOfMedicine5,
        numberOfMedicine6, numberOfMedicine7, numberOfMedicine8, numberOfMedicine9;

    // Index i holds medicine i + 1, as the medicine textures are named.
    public GameObject[] medicines;
    public UILabel[] medicineCounts;
    public Transform plate;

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

    void Start()
    {
        ShowNumberOfMedicines();
        SpawnNewMedicine();
    }

    int[] Counts()
    {
        return new[] { numberOfMedicine1, numberOfMedicine2, numberOfMedicine3, numberOfMedicine4, numberOfMedicine5,
            numberOfMedicine6, numberOfMedicine7, numberOfMedicine8, numberOfMedicine9 };
    }

    public void ShowNumberOfMedicines()
    {
        int[] counts = Counts();
        for (int i = 0; i < medicineCounts.Length; i++)
        {
            medicineCounts[i].text = counts[i].ToString();
        }
    }

    /// <summary>
    /// Puts the first medicine still in stock on the plate.
    /// </summary>
    public void SpawnNewMedicine()
    {
        int[] counts = Counts();
        for (int i = 0; i < medicines.Length; i++)
        {
            if (counts[i] > 0)
            {
                Instantiate(medicines[i], plate.position, Quaternion.identity).transform.parent = plate;
                return;
            }
        }
    }
}
