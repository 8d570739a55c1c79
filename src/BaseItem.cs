/*
 * Describes a buyable item by id, name, currency and price, and keeps its locked state in
 * PlayerPrefs under the key id_itemName. That state lasts across sessions and is shared by any
 * items with the same id and name.
 */
using UnityEngine;

public class BaseItem {

    public string id;

    public string itemName;
    public CurrencyType currencyType;
    public float price;

    //ENUMS FOR CUSTOM INPUT
    public enum CurrencyType { Default, XP, Coins, Gems };

    public BaseItem() {
    }

    public bool isLocked {
        get {
            // A missing key reads as the default "True", so every item starts locked until
            // something stores "False".
            if (PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0) {
                return true;
            }

            return false;
        }
        set {
            bool currentState = PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0;
            // Setting true only rewrites "True" when the item is already locked. Once "False" is
            // stored, setting true leaves it unlocked.
            if (value && currentState)
            {
                PlayerPrefs.SetString(id + "_" + itemName, "True");
                return;
            }

            if (!value)
            {
                
                PlayerPrefs.SetString(id + "_" + itemName, "False");
                return;
            }
               
            

        }
    }

    public BaseItem(string id, string itemName, CurrencyType currencyType, float price, bool isLocked) {
        this.id = id;
        this.itemName = itemName;
        this.currencyType = currencyType;
        this.price = price;
        this.isLocked = isLocked;
    }
}
