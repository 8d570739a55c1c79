using UnityEngine;

/// <summary>
/// The bath: each finished tool shows the next item ("1", "2", then "nextButton").
/// </summary>
public class BathScene : MonoBehaviour
{
    public static BathScene Instance;

    public GameObject[] bathItems;

    void Awake()
    {
        Instance = this;
    }

    public void ActiveNextITem(string itemName)
    {
        foreach (GameObject item in bathItems)
        {
            if (item.name == itemName)
            {
                item.SetActive(true);
            }
        }
    }
}
