/*
 * A serializable shop entry set up in the inspector. Its purchase count is stored in PlayerPrefs
 * under "ShopItem_" plus id rather than serialized, so entries with the same id share a count.
 * CustomShopItemIDs holds per-store product identifiers and a Unity IAP ProductType.
 */
using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;
using UnityEngine.Purchasing;

[System.Serializable]
public class CustomShopItem
{
    public int currentCount
    {
        get
        {
            return PlayerPrefs.GetInt("ShopItem_" + id, 0);
        }

        set
        {
            PlayerPrefs.SetInt("ShopItem_" + id, value);
        }
    }
    
    public string id;
    public Sprite icon;
    public float cost;
    public string description;
    public bool hasMaxCount
    {
        get
        {
            // A maxCount of 0 never caps. With maxCount 3, the item is capped once currentCount
            // reaches 3.
            return currentCount >= maxCount && maxCount != 0;
        }
    }
    public CustomShopItemPaymentType paymentType;

    public CustomShopItemType type;
    public int count;
    public int maxCount;
    public int monsterID;
    public CustomShopItemIDs inappIds;
}

[System.Serializable]
public class CustomShopItemIDs
{
    public string id;
    public string googleID;
    public string appleID;
    public ProductType type;
}
