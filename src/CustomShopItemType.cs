/// <summary>
/// Kinds of custom shop item; FUSION, GOLD and MONSTER hold 0, 1 and 2.
/// </summary>
public enum CustomShopItemType
{
    FUSION,
    GOLD,
    MONSTER,
}
