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
    /// Puts the first kind still in stock on the plate.
    /// </summary>
    protected void SpawnFirstInStock()
    {
        int[] counts = Counts();
        for (int i = 0; i < items.Length; i++)
        {
            if (counts[i] > 0)
            {
                Instantiate(items[i], plate.position, Quaternion.identity).transform.parent = plate;
                return;
            }
        }
    }
}
