/*
 * Keeps a single leaderboard panel, created on demand from a Resources prefab and registered with
 * UIManager through a static canvas. ShowLeaderboard loads the panel or reuses the existing one,
 * pauses the app and brings the panel to the front. Close, or Escape while the panel is the top
 * window, removes it from UIManager and destroys it. The panel also offers sharing of the player's
 * score and opens the achievements window.
 */
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerPanel : MonoBehaviour
{
    private const string PREFAB_NAME = "MultiplayerPanel";
    public static MultiplayerPanel Instance;
    static Canvas canvas;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
        // The static canvas always comes from the surviving Instance, so when a duplicate is
        // destroyed, the existing panel is brought to the front instead.
        canvas = Instance.GetComponent<Canvas>();
        UIManager.SetToFront(canvas);
    }

    void Update()
    {
        //Back
        if (UIManager.isTopWindow(canvas) && Input.GetKeyDown(KeyCode.Escape))
        {
            Close();
            return;
        }
    }

    public static void ShowLeaderboard()
    {
        if (Instance == null)
        {
            MultiplayerPanel prefab = Resources.Load<MultiplayerPanel>(PREFAB_NAME);
            if (prefab != null)
            {
                // Instantiate runs Awake immediately, and Awake already sets Instance and canvas
                // before this assignment happens.
                Instance = Instantiate(prefab);
            }
            else
            {
                Debug.LogError("[MultiplayerPanel] Missing prefab");
            }
        }
        // Pause is set even when the prefab failed to load.
        AppInfo.Instance.Pause = true;
        UIManager.SetToFront(canvas);
    }

    public static void CloseLeaderBoard()
    {
        if (Instance)
        {
            Instance.Close();
            UIManager.Remove(canvas);
        }
    }


    public void Sharing()
    {
        // The title and the detailed description both append the real player's score; the two
        // callbacks only log.
        SharingUI.Instance.Show(XLocalization.Get("Your score") + " " + Multiplayer.Users.ScoreRealUser, //title
                 string.Empty,	//quote text
                 string.Empty,	//additional like title for facebook
                 XLocalization.Get("My score in this game") + " "+ Multiplayer.Users.ScoreRealUser, //detailed description
            (IShareResult result) =>
            {
                print("Facebook sharing complete");
            },
           (bool success) =>
           {
               print("Twitter sharing complete");
                }
        );
    }

    public void AchievementsButton()
    {
        if (AchievementsUI.Instance != null)
        	AchievementsUI.Instance.ShowProfileWindow();
    }

    public void Close()
    {
        UIManager.Remove(canvas);
        Destroy(this.gameObject);
    }


}
