// Stand-in for the player sign-in service (a scene object): every Facebook or e-mail login succeeds and registers the player.
using System;
using UnityEngine;

public class AppUsers : MonoBehaviour
{
    const string RegisteredKey = "AppUsers.IsRegistered";

    public static AppUsers Instance;

    public static bool IsRegistered
    {
        get { return PlayerPrefs.GetInt(RegisteredKey, 0) == 1; }
    }

    void Awake()
    {
        Instance = this;
    }

    public void LoginFBAndRegisterUser(Action onSuccess)
    {
        Register("Facebook");
        if (onSuccess != null)
        {
            onSuccess();
        }
    }

    public void LoginEmailAndRegisterUser(string email, Action onSuccess)
    {
        Register("e-mail " + email);
        if (onSuccess != null)
        {
            onSuccess();
        }
    }

    static void Register(string how)
    {
        PlayerPrefs.SetInt(RegisteredKey, 1);
        Debug.Log("[AppUsers] registered through " + how);
    }
}
