/*
 * Checks the shop opened from the menu and the custom shop window. Buy and BuyCustom find a button
 * by its shown text, invoke its onClick directly and wait 0.1 s for the purchase to take effect.
 * Gold comes from AchievementsManager.AddGold, and a refused purchase shows up as a [sound] error
 * line in the log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
    static void Buy(string name)
    {
        All<ShopItemButton>().Single(b => b.nameText.text == name).buyButton.onClick.Invoke();
        Run("wait 0.1");
    }

    static void BuyCustom(string description)
    {
        All<CustomShopButton>().Single(b => b.description.text == description).buyButton.onClick.Invoke();
        Run("wait 0.1");
    }

    [Fact]
    public void ShopListsOnlyTheItemsWhosePaymentKindIsOnAndEscapeClosesIt()
    {
        Run("call MainMenu.ShopButton_OnClick");
        var names = All<ShopItemButton>().Select(b => b.nameText.text).ToList();
        // One item, paid by a post, is left out as its payment kind is off; Escape closes the shop
        // and returns to Social.
        Assert.Equal(Shop.Instance.items.Count - 1, names.Count);
        Assert.DoesNotContain("50 gold for a post", names);
        Run("key Escape");
        Assert.Empty(All<ShopItemButton>());
        Assert.Equal(MainMenu.State.Social, MainMenu.Instance.state);
    }

    [Fact]
    public void GoldPurchaseIsPaidAndGrantedThroughTheListener()
    {
        // 450 gold buys Monster 10 for 300, leaving 150, which Full fusion then uses up while
        // filling fusion to maxFusion; the bought notice sits in the upper half of the screen.
        AchievementsManager.AddGold(450);
        Run("call MainMenu.ShopButton_OnClick");
        Buy("Monster 10");
        Assert.Equal(150, AchievementsManager.CurrentGold);
        Assert.True(Monster(10).unlocked && Monster(10).hasBough);
        Run("wait 1");
        var bought = All<UnityEngine.UI.Text>().Single(t => t.text == "The item was bought\nMonster 10");
        Assert.InRange(bought.transform.position.y, Screen.height / 2, Screen.height);
        Buy("Full fusion");
        Assert.Equal(Laboratory.maxFusion, Laboratory.currentFusion);
        Assert.Equal(0, AchievementsManager.CurrentGold);
    }

    [Fact]
    public void PurchaseWithoutGoldOrForRealMoneyIsRefused()
    {
        AchievementsManager.AddGold(40);
        Run("call MainMenu.ShopButton_OnClick");
        // 40 gold is too little for a tenth of the fusion and 500 gold costs real money, so both
        // are refused; splitting the log on the marker gives one piece more than there are errors,
        // hence − 1 for 2.
        Buy("A tenth of the fusion");
        Buy("500 gold");
        Assert.Equal(40, AchievementsManager.CurrentGold);
        Assert.Equal(0, Laboratory.currentFusion);
        Assert.Equal(2, log.ToString().Split("[sound] error").Length - 1);
        Assert.DoesNotContain(All<UnityEngine.UI.Text>(), t => t.text.StartsWith("The item was bought"));
    }

    [Fact]
    public void CustomShopSellsForGoldAndAdsButNotInAppsAndHidesBuyWhenSoldOut()
    {
        // 3 fusion is refused with no gold but bought once 50 gold are added; each 100 gold adds
        // 100, Monster 12 takes the 200, and its Buy button is then hidden.
        Run("call CustomShop.ShowShopWindow");
        Assert.Equal(3, All<CustomShopButton>().Length);
        BuyCustom("3 fusion");
        Assert.Equal(0, Laboratory.currentFusion);
        Assert.Contains("[sound] error", log.ToString());
        BuyCustom("100 gold");
        BuyCustom("100 gold");
        Assert.Equal(200, AchievementsManager.CurrentGold);
        BuyCustom("Monster 12");
        Assert.Equal(0, AchievementsManager.CurrentGold);
        Assert.True(Monster(12).unlocked && Monster(12).hasBough);
        Assert.False(All<CustomShopButton>().Single(b => b.description.text == "Monster 12").buyButton.gameObject.activeSelf);
        AchievementsManager.AddGold(50);
        BuyCustom("3 fusion");
        Assert.Equal(3, Laboratory.currentFusion);
    }
}
