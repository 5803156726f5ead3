using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;

/// <summary>
/// One shop row. Setup fills in the icon, description and cost, wires the buy button to
/// CustomShop.BuyItem and chooses the button sprite by payment type. It hides the buy button for
/// capped items, and hides the whole row for fusion offers once the laboratory is full.
/// </summary>
public class CustomShopButton : MonoBehaviour
{
    public Button buyButton;
    public Image icon;
    public Text costText;
    public Text description;
    [HideInInspector]
    public CustomShopItem shopItem;
    public Image buttonIcon;
    public Sprite goldButton;
    public Sprite adsButton;
    public Sprite inappButton;

    public void Setup(CustomShopItem item)
    {
        shopItem = item;

        icon.sprite = item.icon;
        description.text = item.description;
        
        // A cost of zero or less hides the cost label.
        costText.enabled = item.cost > 0;
        costText.text = item.cost.ToString();

        // CustomShop.Setup instantiates a fresh button for each item, so each button receives one
        // listener.
        buyButton.onClick.AddListener(()=> 
        {
            CustomShop.Instance.BuyItem(item);
        });

        buyButton.gameObject.SetActive(!item.hasMaxCount);

        switch(item.paymentType)
        {
            case CustomShopItemPaymentType.GOLD:
                buttonIcon.sprite = goldButton;
                break;

            case CustomShopItemPaymentType.ADS:
                buttonIcon.sprite = adsButton;
                break;

            case CustomShopItemPaymentType.INAPP:
                buttonIcon.sprite = inappButton;
                break;
        }

        if(item.type == CustomShopItemType.FUSION)
        {
            // Fusion offers disappear entirely while currentFusion is at or above maxFusion.
            if(Laboratory.currentFusion >= Laboratory.maxFusion)
            {
                gameObject.SetActive(false);

            }
        }
    }
}
