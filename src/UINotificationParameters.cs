/*
 * Holds a notification's panel size in pixels, its screen anchor and its entry animation. Six
 * presets pair the small or big size with each of the three anchors.
 */
using UnityEngine;

/// <summary>
/// Where a notification shows, how big it is and how it comes in.
/// </summary>
public class UINotificationParameters
{
    public enum NotificationAchor { TOP, MIDDLE, BOTTOM }
    public enum AnimationType { FROMTOP, FROMBOTTOM, SCALE }

    public Vector2 size;
    public NotificationAchor anchor;
    public AnimationType animation;

    public UINotificationParameters(Vector2 size, NotificationAchor anchor, AnimationType animation)
    {
        this.size = size;
        this.anchor = anchor;
        this.animation = animation;
    }

    /// <summary>
    /// Small is 400 by 100 and Big is 800 by 200. UINotification sets the font to a quarter of the
    /// height, so 25 or 50.
    /// </summary>
    static readonly Vector2 Small = new Vector2(400, 100), Big = new Vector2(800, 200);

    /// <summary>
    /// Top presets slide in from above, bottom ones from below, and middle ones grow from zero
    /// scale.
    /// </summary>
    public static readonly UINotificationParameters TopSmall = new UINotificationParameters(Small, NotificationAchor.TOP, AnimationType.FROMTOP);
    public static readonly UINotificationParameters TopBig = new UINotificationParameters(Big, NotificationAchor.TOP, AnimationType.FROMTOP);
    public static readonly UINotificationParameters MiddleSmall = new UINotificationParameters(Small, NotificationAchor.MIDDLE, AnimationType.SCALE);
    public static readonly UINotificationParameters MiddleBig = new UINotificationParameters(Big, NotificationAchor.MIDDLE, AnimationType.SCALE);
    public static readonly UINotificationParameters BottomSmall = new UINotificationParameters(Small, NotificationAchor.BOTTOM, AnimationType.FROMBOTTOM);
    public static readonly UINotificationParameters BottomBig = new UINotificationParameters(Big, NotificationAchor.BOTTOM, AnimationType.FROMBOTTOM);
}
