/*
 * A singleton shop panel that rebuilds its button list from the items array, shows the current
 * gold every frame and handles purchases. A button calls BuyItem, which refuses capped items and
 * then takes the payment route. Gold is deducted before the reward, while an ad reward comes from
 * the rewarded-video callback. GetItem applies the reward and calls Setup again, so the buttons
 * reflect the new counts. Instance is assigned in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;

public class CustomShop : MonoBehaviour
{    
    public GameObject shopWindow;
    public CustomShopItem[] items;
    public RectTransform container;
    public CustomShopButton buttonPrefab;
    public AudioClip success;
    public AudioClip error;
    public Text goldText;
    public static CustomShop Instance;

    void Awake()
    {
        Instance = this;
    }    

    void OnEnable()
    {
        Setup();
    }

    public void Setup()
    {
        var buttons = container.GetComponentsInChildren<CustomShopButton>();

        foreach(var b in buttons)
        {
            Destroy(b.gameObject);
        }

        for(int i=0; i<items.Length; i++)
        {
            // Returning here stops the whole loop, so the first INAPP item and every item after it
            // get no button.
            if(items[i].paymentType == CustomShopItemPaymentType.INAPP)
            {
                return;
            }

            var btn = Instantiate(buttonPrefab);
            btn.transform.SetParent(container);
            // SetParent keeps the world transform by default, so the local scale is reset to match
            // the container.
            btn.transform.localScale = Vector3.one;

            btn.Setup(items[i]);
        }
    }

    void Update ()
    {
        goldText.text = AchievementsManager.CurrentGold.ToString();
    }

    public void ShowShopWindow()
    {
        // The window toggles, but the list is rebuilt in both cases.
        shopWindow.SetActive(!shopWindow.activeSelf);
        Setup();

        Laboratory.Instance.Setup();
    }

    public void BuyItem(CustomShopItem item)
    {
        // Items that have reached their cap are refused before any payment is taken.
        if(item.hasMaxCount)
        {
            return;
        }

        switch(item.paymentType)
        {
            case CustomShopItemPaymentType.GOLD:
                if(AchievementsManager.CurrentGold >= item.cost)
                {
                    // The float cost is truncated here: a cost of 9.7 passes the check only with
                    // 10 gold and removes 9.
                    AchievementsManager.RemoveGold((int)item.cost);
                    GetItem(item);
                }
                else
                {
                    SoundPlayer.Instance.Play(error);
                }
            break;

            case CustomShopItemPaymentType.INAPP:
            
            break;

            case CustomShopItemPaymentType.ADS:
                // The item is granted only if the ad manager invokes this callback.
                AdsManager.Instance.ShowRewardedVideo(()=> 
                {
                    GetItem(item);
                });
            break;
        }
        
    }

    public void GetItem(CustomShopItem item)
    {
        SoundPlayer.Instance.Play(success);

        // The count is persisted through PlayerPrefs. For example, count 5 starting from 0 gives
        // 5, which caps an item whose maxCount is 5.
        item.currentCount += item.count;

        switch(item.type)
        {
            case CustomShopItemType.FUSION:
                Laboratory.Instance.AddFusion(item.count);
            break;

            case CustomShopItemType.GOLD:
                AchievementsManager.AddGold(item.count);
            break;

            case CustomShopItemType.MONSTER:
                MonsterManager.Instance.GetMonsterByID(item.monsterID).unlocked = true;
                MonsterManager.Instance.GetMonsterByID(item.monsterID).hasBough = true;
            break;


        }
        
        Setup();
    }
}
