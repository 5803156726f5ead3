using UnityEngine;

public enum ShopItemPaymentType {
	NONE,
	GOLD,
	INAPP,
	SHARING,
	VIDEOADS,
}

[System.Serializable]
public class ShopItem {
	public string id;
	public string name;
	public Sprite icon;
	public ShopItemPaymentType paymentType;
	public int price;
	// What one purchase gives, e.g. the gold of a gold pack.
	public int buyCount;
	// Most purchases allowed; 0 means no limit.
	public int maxCount;

	/// <summary>
	/// Purchases made, kept in PlayerPrefs under the item id.
	/// </summary>
	public int CurrentCount {
		get {
			return PlayerPrefs.GetInt ("ShopItemCount_" + id, 0);
		}
		set {
			PlayerPrefs.SetInt ("ShopItemCount_" + id, value);
		}
	}

	public bool IsSoldOut {
		get {
			return maxCount != 0 && CurrentCount >= maxCount;
		}
	}
}
