/*
 * Takes payment for a shop item in the way its paymentType names: gold, the in-app store, a social
 * post or a rewarded video. On success, Paid counts the purchase, then raises the static
 * onBuySuccess and the caller's callback, in that order. A null, sold-out, unaffordable, unpaid or
 * NONE-typed item reaches only onFail. Calls go through Instance, which Awake sets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Shop : MonoBehaviour {
	public static Shop Instance;

	public List<ShopItem> items = new List<ShopItem> ();
	public bool useGold = true;
	public bool useInApps = true;
	public bool useSharing = true;
	public bool useAds = true;

	/// <summary>
	/// Raised for every paid item; ShopListener grants what the item gives.
	/// </summary>
	public static event Action<ShopItem> onBuySuccess;

	void Awake () {
		Instance = this;
	}

	public void BuyItem (ShopItem item, Action<ShopItem> onSuccess, Action onFail) {
		if (item == null || item.IsSoldOut) {
			Fail (onFail);
			return;
		}

		switch (item.paymentType) {
		case ShopItemPaymentType.GOLD:
			// Gold is removed before Paid runs, and a price equal to the balance is affordable:
			// 100 gold buys a 100-price item and leaves 0.
			if (AchievementsManager.CurrentGold >= item.price) {
				AchievementsManager.RemoveGold (item.price);
				Paid (item, onSuccess);
			} else {
				Fail (onFail);
			}
			break;
		case ShopItemPaymentType.INAPP:
			Stores.InAppStore.Buy (item.id, () => Paid (item, onSuccess), () => Fail (onFail));
			break;
		case ShopItemPaymentType.SHARING:
			// Both networks call back once posted; only the first callback pays.
			bool shared = false;
			Action share = () => {
				if (shared)
					return;
				shared = true;
				Paid (item, onSuccess);
			};
			SharingUI.Instance.Show (item.name, string.Empty, string.Empty, item.name,
				(Facebook.Unity.IShareResult result) => share (),
				(bool success) => {
					if (success)
						share ();
				});
			break;
		case ShopItemPaymentType.VIDEOADS:
			AdsManager.Instance.ShowRewardedVideo (() => Paid (item, onSuccess));
			break;
		default:
			Fail (onFail);
			break;
		}
	}

	private void Paid (ShopItem item, Action<ShopItem> onSuccess) {
		// The count rises before either listener runs, so IsSoldOut already includes this purchase
		// inside them.
		item.CurrentCount++;
		if (onBuySuccess != null)
			onBuySuccess (item);
		if (onSuccess != null)
			onSuccess (item);
	}

	private void Fail (Action onFail) {
		if (onFail != null)
			onFail ();
	}
}
