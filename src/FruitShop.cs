using UnityEngine;

/// <summary>
/// The fruit shop's shelf: a bought fruit flies off and a fresh one of its kind takes its place.
/// </summary>
public class FruitShop : MonoBehaviour
{
    public static FruitShop Instance;

    // One prefab per kind, each tagged and placed on its shelf spot.
    public GameObject[] shopItems;

    void Awake()
    {
        Instance = this;
    }

    public void SpawnNewClone(string itemTag)
    {
        foreach (GameObject item in shopItems)
        {
            if (item.tag == itemTag)
            {
                Instantiate(item).transform.parent = transform;
            }
        }
    }
}
