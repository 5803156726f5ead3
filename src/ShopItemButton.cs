/*
 * Fills one shop row from a ShopItem and routes its buy button to ShopUI.Instance.BuyItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItemButton : MonoBehaviour {
	public Image icon;
	public Text nameText;
	public Text priceText;
	public Button buyButton;

	public void Setup (ShopItem item) {
		icon.sprite = item.icon;
		nameText.text = XLocalization.Get (item.name);

		// Only priced items show a price.
		priceText.enabled = item.price > 0;
		priceText.text = item.price.ToString ();

		// Clearing first lets a reused row buy only the item of its latest Setup.
		buyButton.onClick.RemoveAllListeners ();
		buyButton.onClick.AddListener (() => {
			ShopUI.Instance.BuyItem (item);
		});
	}
}
