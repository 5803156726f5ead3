// Stand-in for posting to Facebook and Twitter (two scene objects): posts are printed and always succeed.
using System;
using Facebook.Unity;
using UnityEngine;

public class Sharing : MonoBehaviour
{
    public static Sharing Instance;

    void Awake()
    {
        Instance = this;
    }

    public void FBShare(string text)
    {
        print("[Sharing] Facebook post: " + text);
    }
}

public class SharingUI : MonoBehaviour
{
    class ShareResult : IShareResult
    {
    }

    public static SharingUI Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Show(string title, string quote, string likeTitle, string description,
        Action<IShareResult> onFacebook, Action<bool> onTwitter)
    {
        print("[Sharing] post: " + title + " | " + quote + " | " + likeTitle + " | " + description);
        if (onFacebook != null)
        {
            onFacebook(new ShareResult());
        }
        if (onTwitter != null)
        {
            onTwitter(true);
        }
    }
}
