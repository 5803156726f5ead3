/*
 * Runs the main menu as a state machine in which ChangeState stores the new State and shows only
 * the panel that matches it, while the buttons, the Escape key and login callbacks move between
 * states. Start calls Loading, which either shows a one-time no-internet notice or calls
 * BackButton from Init to open the menu or the social login panel. BackButton serves both as the
 * Escape handler and as the forward step out of Init and Social. Some flags are static or kept in
 * PlayerPrefs, so they last across scene reloads or app sessions.
 */
using Facebook.Unity;
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the most recently awoken menu.
    /// </summary>
    public static MainMenu Instance;

    public enum State { Init, Social, Email, Menu, Settings, Levels, Loading, Exit, Laboratory }
    public GameObject initPanel;
    public GameObject mainPanel;
    public GameObject settingsPanel;
    public GameObject levelsPanel;
    public GameObject exitPanel;
    public GameObject loadingPanel;
    public GameObject socialPanel;
    public GameObject emailPanel;
    public GameObject laboratoryPanel;
    public GameObject facebookButtonH;
    public GameObject facebookButtonV;
    public GameObject itwusButton;
    public Button exitButton;
    public bool tutorial;
    public bool requireInternet;
    public bool login;
    public Text notify;
    public GameObject confirmButton;
    public InputField emailInputField;
    
    /// <summary>
    /// Static, so the no-internet notice appears at most once per app run, even if the menu scene
    /// loads again.
    /// </summary>
    static bool noInternetWindowShowed = false;
    /// <summary>
    /// Stored in PlayerPrefs, so it persists between sessions; it stays false until Social has been
    /// left once through BackButton.
    /// </summary>
    private static bool ShowDiscardADS
    {
        get
        {
            return PlayerPrefs.GetInt("ShowDiscardADS", 0) == 1;
        }

        set
        {
            PlayerPrefs.SetInt("ShowDiscardADS", value ? 1 : 0);
        }
    }
    /// <summary>
    /// Set when Social is entered; once it is true, leaving Init goes straight to Menu for the rest
    /// of the run.
    /// </summary>
    private static bool socialPanelShowed;

    public OpenURL followUsButton;
    public OpenURL moreAppsButton;
    public MainMenu.State state;

    /// <summary>
    /// Cached for Update's top-window check.
    /// </summary>
    private Canvas canvas;

    private void Awake()
    {
        MainMenu.Instance = this;

        Languages.Init();
        this.canvas = this.GetComponent<Canvas>();
    }

	private void Start ()
	{
        AppInfo.Instance.Pause = false;

        UIManager.SetToFront(this.GetComponent<Canvas>());

        this.Loading();
        
        this.exitButton.gameObject.SetActive(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer 
            || Application.platform == RuntimePlatform.LinuxPlayer);

        this.followUsButton.URL = AppInfo.Instance.FacebookPublicUrl;
        this.moreAppsButton.URL = AppInfo.Instance.AccountUrl;
    }

    private void Update()
    {
        // Escape and the pause reset apply only while this canvas is the top window, so a window
        // placed above the menu keeps its own Escape.
        if (UIManager.isTopWindow(this.canvas))
        {
            AppInfo.Instance.Pause = false;
            
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                this.BackButton();
            }
        }
    }

    private void Loading()
    {
        // Keeps the screen awake and the app running while unfocused during loading and menus.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.runInBackground = true;

        AppInfo.Instance.Pause = false;
        
        // Toggles these panels directly without changing state, so the following BackButton call
        // acts on whatever state is current, normally Init.
        this.initPanel.SetActive(true);
        this.mainPanel.SetActive(false);
        this.settingsPanel.SetActive(false);
        this.levelsPanel.SetActive(false);
        this.exitPanel.SetActive(false);
        this.notify.text = XLocalization.Get("Loading");
        this.confirmButton.SetActive(false);

        // With requireInternet set and no network, the first call shows the notice and the confirm
        // button and leaves the state unchanged; any later call, or any call with a network, moves
        // on through BackButton.
        if (this.requireInternet && Application.internetReachability == NetworkReachability.NotReachable && !noInternetWindowShowed)
        {
            this.notify.text = XLocalization.Get("WifiConnectionRequire");
            this.confirmButton.SetActive(true);
            noInternetWindowShowed = true;
        }
        else
        {   
            this.BackButton();
        }
    }

    public void MultiplayerButton()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UINotification.ShowNotification(null, "Please, check your internet connection, and try again.", 5f, true, null, UINotificationParameters.TopBig);
            return;
        }

        GameController.multiplayer = true;

        // Opens the level list when levels exist; otherwise it loads level 0 directly.
        if (LevelsManager.HasLevels)
        {
            this.state = State.Levels;
            this.LevelsButton();
        }
        else
        {
            this.LoadLevel(0);
        }
    }

    public void PlayButton()
    {
        GameController.multiplayer = false;
        // Play takes two steps: a first press opens Laboratory, and a press while in Laboratory
        // continues to the levels or to level 0.
        if (state == State.Laboratory)
        {
            if (LevelsManager.HasLevels)
            {
                this.state = State.Levels;
                this.LevelsButton();
            }
            else
            {
                this.LoadLevel(0);
            }
        }
        else
        {
            ChangeState(State.Laboratory);
        }
    }

    public void LoadLevel(int id)
    {
        // The loading panel is shown before the load starts, so it is visible while the level
        // loads.
        this.ChangeState(State.Loading);
        LevelsManager.LoadGameLevel(id);
    }

    public void LevelsButton()
    {
        this.ChangeState(State.Levels);
    }

    public void SettingsButton()
    {
        this.ChangeState(State.Settings);
    }

    public void AchievementsButton()
    {
        if (AchievementsUI.Instance != null)
        {
            AchievementsUI.Instance.ShowProfileWindow();
        }
    }

    public void ExitButton()
    {
        Application.Quit();
    }

    public void BackButton()
    {
        switch (this.state)
        {
            case State.Init:
                // Init leads to Menu when login is off, the user is registered, or the social
                // panel was already shown this run; otherwise it leads to Social.
                if (!login || AppUsers.IsRegistered || socialPanelShowed)
                {
                    this.ChangeState(State.Menu);
                }
                else
                {
                    this.ChangeState(State.Social);
                }
                break;
            case State.Social:
                this.ChangeState(State.Menu);
                // The flag is read before it is set, so the first exit from Social ever shows no
                // interstitial and later exits do.
                if(AdsManager.Instance != null && ShowDiscardADS)
                {
                    AdsManager.Instance.ShowInterstitial();
                }
                ShowDiscardADS = true;
                break;
            case State.Email:
                this.ChangeState(State.Social);
                break;
            // From Menu, Escape opens the exit panel, and Escape from Exit returns to Menu.
            case State.Menu:
                this.ChangeState(State.Exit);
                break;
            case State.Levels:
                this.ChangeState(State.Menu);
                break;
            case State.Settings:
                this.ChangeState(State.Menu);
                break;
            case State.Exit:
                this.ChangeState(State.Menu);
                break;
            case State.Laboratory:
                this.ChangeState(State.Menu);
                break;
            default:

                break;
        }
    }

    /// <summary>
    /// Every panel is set on each call, so panels toggled elsewhere, such as in Loading, are
    /// brought back in line with the new state.
    /// </summary>
    private void ChangeState(State state)
    {
        this.state = state;

        this.initPanel.SetActive(state == State.Init);
        this.mainPanel.SetActive(state == State.Menu);
        this.settingsPanel.SetActive(state == State.Settings);
        this.levelsPanel.SetActive(state == State.Levels);
        this.exitPanel.SetActive(state == State.Exit);
        this.loadingPanel.SetActive(state == State.Loading);
        this.socialPanel.SetActive(state == State.Social);
        this.emailPanel.SetActive(state == State.Email);
        this.laboratoryPanel.SetActive(state == State.Laboratory);

        switch (state)
        {
            case State.Init:
		
		        break;
            case State.Social:
                socialPanelShowed = true;
                break;
            case State.Email:
		
		        break;
            case State.Menu:

                break;
            case State.Levels:

                break;
            case State.Settings:

                break;
            case State.Exit:

                break;
            case State.Laboratory:
                // Setup runs each time Laboratory is entered, including re-entries.
                Laboratory.Instance.Setup();
                break;
        }
    }

    public void FBButton_OnClick()
    {
        if (AppUsers.Instance != null)
        {
            // FBHandleSuccess runs as the callback when login succeeds; the app event below is
            // logged whenever the Facebook SDK is initialized, whether or not the login call was
            // made.
            AppUsers.Instance.LoginFBAndRegisterUser(FBHandleSuccess);
        }
        if (Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.LogAppEvent("TryToRegisterFacebook");
        }
    }

    public void EmailButton_OnClick()
    {
        ChangeState(State.Email);
    }

    public void ConfirmEmailButton_OnClick()
    {
        string email = emailInputField.text;

        RegexUtilities util = new RegexUtilities();
        // An invalid address is replaced by an error message in the field itself, so that text
        // must be cleared before retrying; the event is logged in both cases.
        if (util.IsValidEmail(email))
        {
            AppUsers.Instance.LoginEmailAndRegisterUser(email, EmailHandleSuccess);
        } else
        {
            //wrong email
            emailInputField.text = "Invalid e-mail...";
        }
        if (Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.LogAppEvent("TryToRegisterEMail");
        }
    }

    private void FBHandleSuccess()
    {
        // Returns to Menu before posting a share that contains the app URL.
        ChangeState(State.Menu);

        Sharing.Instance.FBShare(string.Format("I play this cool game. {0} #mobilegames ", AppInfo.Instance.AppUrl));
    }

    private void EmailHandleSuccess()
    {
        // Email success only returns to Menu, with no share.
        ChangeState(State.Menu);
    }

    public void ITWUSButton_OnClick()
    {
        // Loads the scene named ITWUS through the shared LevelLoader.
        LevelLoader.Instance.LoadLevel("ITWUS", false);
    }
    public void ShopButton_OnClick()
    {
        ShopUI.Instance.Show();
    }

    public void LeaderboardButton_OnClick()
    {
        MultiplayerPanel.ShowLeaderboard();
    }
}
