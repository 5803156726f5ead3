using UnityEngine;

/// <summary>
/// App-wide settings, kept across scenes; a later copy destroys itself.
/// </summary>
public class AppInfo : MonoBehaviour
{
    public static AppInfo Instance;

    public string FacebookPublicUrl;
    public string AccountUrl;
    public string AppUrl;

    /// <summary>
    /// Saved in PlayerPrefs, so it survives restarts.
    /// </summary>
    public string PlayerName
    {
        get { return PlayerPrefs.GetString("PlayerName", "Player"); }
        set { PlayerPrefs.SetString("PlayerName", value); }
    }

    /// <summary>
    /// True stops game time, false lets it run.
    /// </summary>
    public bool Pause
    {
        get { return Time.timeScale == 0f; }
        set { Time.timeScale = value ? 0f : 1f; }
    }

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (Instance != this)
        {
            Destroy(this.gameObject);
        }
    }
}
