using UnityEngine;

/// <summary>
/// The medicine shop's shelf: it works as the fruit shop's, with its own Instance.
/// </summary>
public class MedicineShop : FruitShop
{
    public static new MedicineShop Instance;

    void Awake()
    {
        Instance = this;
    }
}
