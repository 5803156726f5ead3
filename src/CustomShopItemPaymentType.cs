/// <summary>
/// Ways to pay for a custom shop item: gold, in-app purchase or ads.
/// </summary>
public enum CustomShopItemPaymentType
{
    GOLD,
    INAPP,
    ADS,
}
