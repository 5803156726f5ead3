/*
 * Debug buttons that show the same test notification, with the icon, in each of the six
 * UINotificationParameters presets, plus one button that opens the shop. Each method takes no
 * arguments and returns nothing, so it can be bound to a Unity UI button event.
 */
using UnityEngine;

public class NotificationDebug : MonoBehaviour
{

    public Sprite icon;

    public void TopSmall()
    {
        // Only the last argument differs between the six notification methods.
        UINotification.ShowNotification(icon, "Test notification", 0.0f, true, null, UINotificationParameters.TopSmall);
    }

    public void TopBig()
    {
        UINotification.ShowNotification(icon, "Test notification", 0.0f, true, null, UINotificationParameters.TopBig);
    }

    public void MiddleSmall()
    {
        UINotification.ShowNotification(icon, "Test notification", 0.0f, true, null, UINotificationParameters.MiddleSmall);
    }

    public void MiddleBig()
    {
        UINotification.ShowNotification(icon, "Test notification", 0.0f, true, null, UINotificationParameters.MiddleBig);
    }

    public void BottomSmall()
    {
        UINotification.ShowNotification(icon, "Test notification", 0.0f, true, null, UINotificationParameters.BottomSmall);
    }

    public void BottomBig()
    {
        UINotification.ShowNotification(icon, "Test notification", 0.0f, true, null, UINotificationParameters.BottomBig);
    }

    public void OpenShop()
    {
        ShopUI.Instance.Show();
    }

}
