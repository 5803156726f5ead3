using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A short message with an optional icon, built in code on its own canvas above all windows.
/// </summary>
public class UINotification : MonoBehaviour
{
    const float DEFAULT_SECONDS = 3f, ANIMATION_TIME = 0.5f, MARGIN = 20f;

    static UINotification current;

    GameObject panel;
    Action onClosed;
    bool closing;
    float remaining;

    /// <summary>
    /// Shows icon (may be null) and text for seconds (0 means DEFAULT_SECONDS), in real time, so a
    /// paused game (ShopUI pauses) neither freezes nor keeps it.
    /// replace: the notification already showing is taken away first. onClosed (may be null) is
    /// called when this one is taken away.
    /// </summary>
    public static void ShowNotification(Sprite icon, string text, float seconds, bool replace, Action onClosed, UINotificationParameters parameters)
    {
        if (seconds <= 0f)
            seconds = DEFAULT_SECONDS;
        if (replace && current != null)
            current.Close();

        GameObject root = new GameObject("UINotification", typeof(RectTransform));
        root.AddComponent<Canvas>().sortingOrder = 1000;
        UINotification notification = root.AddComponent<UINotification>();
        notification.onClosed = onClosed;
        current = notification;

        Vector2 size = parameters.size;
        Image background = NewChild<Image>("Panel", root);
        background.color = new Color(0f, 0f, 0f, 0.75f);
        background.rectTransform.sizeDelta = size;
        GameObject panel = notification.panel = background.gameObject;

        // The icon takes a square at the left; the text fills the rest.
        float iconWidth = 0f;
        if (icon != null)
        {
            iconWidth = size.y;
            Image image = NewChild<Image>("Icon", panel);
            image.sprite = icon;
            image.rectTransform.sizeDelta = new Vector2(size.y - MARGIN, size.y - MARGIN);
            image.rectTransform.localPosition = new Vector3((size.y - size.x) / 2f, 0f);
        }
        Text label = NewChild<Text>("Text", panel);
        label.text = text;
        label.color = Color.white;
        label.fontSize = Mathf.RoundToInt(size.y * 0.25f);
        label.rectTransform.sizeDelta = new Vector2(size.x - iconWidth - MARGIN, size.y);
        label.rectTransform.localPosition = new Vector3(iconWidth / 2f, 0f);

        // Positions are screen pixels on the overlay canvas.
        float x = Screen.width / 2f, y = Screen.height / 2f;
        if (parameters.anchor == UINotificationParameters.NotificationAchor.TOP)
            y = Screen.height - size.y / 2f - MARGIN;
        else if (parameters.anchor == UINotificationParameters.NotificationAchor.BOTTOM)
            y = size.y / 2f + MARGIN;
        Vector3 target = new Vector3(x, y);

        if (parameters.animation == UINotificationParameters.AnimationType.SCALE)
        {
            panel.transform.position = target;
            panel.transform.localScale = Vector3.zero;
            LeanTween.scale(panel, Vector3.one, ANIMATION_TIME).setEase(LeanTweenType.easeOutQuart).setIgnoreTimeScale(true);
        }
        else
        {
            bool fromTop = parameters.animation == UINotificationParameters.AnimationType.FROMTOP;
            panel.transform.position = new Vector3(x, fromTop ? Screen.height + size.y : -size.y);
            LeanTween.move(panel, target, ANIMATION_TIME).setEase(LeanTweenType.easeOutQuart).setIgnoreTimeScale(true);
        }

        notification.remaining = seconds;
    }

    static T NewChild<T>(string name, GameObject parent) where T : Component
    {
        GameObject child = new GameObject(name, typeof(RectTransform));
        child.transform.SetParent(parent.transform, false);
        return child.AddComponent<T>();
    }

    void Update()
    {
        remaining -= Time.unscaledDeltaTime;
        if (remaining <= 0f)
            Close();
    }

    // Shrinks the notification away, then destroys it.
    public void Close()
    {
        if (closing)
            return;
        closing = true;
        if (current == this)
            current = null;
        LeanTween.cancel(panel);
        LeanTween.scale(panel, Vector3.zero, ANIMATION_TIME).setEase(LeanTweenType.easeOutQuart).setIgnoreTimeScale(true)
            .setOnComplete(() => Destroy(this.gameObject));
        if (onClosed != null)
            onClosed();
    }
}
