using UnityEngine;

/// <summary>
/// Base of the feeding and medicine scenes: a stock of items of nine kinds, the labels that show
/// it, and the plate where the next item to drag waits.
/// </summary>
public abstract class PlateScene : MonoBehaviour
{
    // Index i holds kind i + 1, as the item textures are named.
    public GameObject[] items;
    public UILabel[] itemCounts;
    public Transform plate;

    // Set when the last spawn found nothing in stock, so a purchase fills the plate.
    bool plateEmpty;

    protected abstract int[] Counts();

    void Start()
    {
        ShowCounts();
        SpawnFirstInStock();
    }

    protected void ShowCounts()
    {
        int[] counts = Counts();
        for (int i = 0; i < itemCounts.Length; i++)
        {
            itemCounts[i].text = counts[i].ToString();
        }
    }

    /// <summary>
    /// After a shop purchase: saves the stock under the keys that a bite saves it under, shows it,
    /// and puts the bought kind on an empty plate.
    /// </summary>
    protected void ShowPurchase(string[] keys)
    {
        int[] counts = Counts();
        for (int i = 0; i < keys.Length; i++)
        {
            PlayerPrefs.SetInt(keys[i], counts[i]);
        }
        ShowCounts();
        if (plateEmpty)
        {
            SpawnFirstInStock();
        }
    }

    /// <summary>
    /// Puts the first kind still in stock on the plate.
    /// </summary>
    protected void SpawnFirstInStock()
    {
        int[] counts = Counts();
        plateEmpty = true;
        for (int i = 0; i < items.Length; i++)
        {
            if (counts[i] > 0)
            {
                Instantiate(items[i], plate.position, Quaternion.identity).transform.parent = plate;
                plateEmpty = false;
                return;
            }
        }
    }
}
