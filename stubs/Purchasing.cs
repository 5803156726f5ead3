// Stand-in for Unity's in-app purchasing module: only the product type that shop item IDs hold.
namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }
}
