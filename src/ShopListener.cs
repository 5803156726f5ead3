/*
 * Grants the reward for each successful shop purchase. While enabled, the component listens to
 * Shop.onBuySuccess and branches on the bought item's id. Gold items add buyCount gold, resource
 * items add fusion to the Laboratory, and unit items unlock a monster by ID and mark it as bought.
 * Every purchase, matched or not, is then logged. The handlers are virtual, so subclasses can
 * extend them.
 */
using UnityEngine;

public class ShopListener : MonoBehaviour {

	protected virtual void OnEnable(){
		Shop.onBuySuccess += OnBuySuccess;	
	}
	protected virtual void OnDisable(){
		Shop.onBuySuccess -= OnBuySuccess;	
	}	
	/// <summary>
	/// Removing a handler that is not subscribed does nothing, so unsubscribing here after
	/// OnDisable has already run is harmless.
	/// </summary>
	protected virtual void OnDestroy(){
		Shop.onBuySuccess -= OnBuySuccess;
	}	
	protected virtual void OnBuySuccess(ShopItem item){
		switch (item.id) {
		case "GoldInApp1":
			AchievementsManager.AddGold (item.buyCount);
			break;
		case "GoldInApp2":
			AchievementsManager.AddGold (item.buyCount);
			break;
		case "GoldInApp3":
			AchievementsManager.AddGold (item.buyCount);
			break;
		case "GoldInApp4":
			AchievementsManager.AddGold (item.buyCount);
			break;
		case "GoldInApp5":
			AchievementsManager.AddGold (item.buyCount);
			break;
		case "10Resource":
			// Adds a tenth of the maximum, so a maxFusion of 100 adds 10.
			Laboratory.Instance.AddFusion (Laboratory.maxFusion / 10);
			break;
		case "FullResource":
			Laboratory.Instance.AddFusion (Laboratory.maxFusion);
			break;
		case "Unit1":
			// Open second hero
			MonsterInfo m = MonsterManager.Instance.GetMonsterByID (10);
			m.unlocked = true;
			m.hasBough = true;
			break;
		case "Unit2":
			// Open third hero
			MonsterInfo m1 = MonsterManager.Instance.GetMonsterByID (11);
			m1.unlocked = true;
			m1.hasBough = true;
			break;
		case "Unit3":
			MonsterInfo m2 = MonsterManager.Instance.GetMonsterByID (12);
			m2.unlocked = true;
			m2.hasBough = true;
			break;
		case "GoldAds":
			AchievementsManager.AddGold (item.buyCount);
			break;
		// Unknown ids grant nothing but still reach the log below.
		default:
			break;
		}
		print(string.Format("[ShopListener] Was bought {0} {1}. Current count of {1} - {2} / {3}", item.buyCount, item.name, item.CurrentCount, item.maxCount));
	}
}
