/*
 * Checks the main menu scene: the panel state machine behind Escape, the no-internet notice,
 * e-mail and Facebook sign-in, achievements with their gold, XP and profile window, and timed
 * notifications. Each test starts from the Menu scene the Play constructor loads with the social
 * and no-internet flags cleared, so the first state is Social. Tests that need the scene started
 * again call Engine.LoadScene and wait 0.1 s; progress, gold and XP are read from the static
 * AchievementsManager.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    static MainMenu Menu { get { return MainMenu.Instance; } }

    [Fact]
    public void FirstStartOffersSocialOnceAndBackMapsEachPanelToItsParent()
    {
        // Escape takes Social to Menu and Menu to Exit; Settings and the laboratory map back to
        // Menu with the main panel shown, while Escape during Loading leaves the state as it is.
        Assert.Equal(MainMenu.State.Social, Menu.state);
        Run("key Escape");
        Assert.Equal(MainMenu.State.Menu, Menu.state);
        Run("key Escape");
        Assert.Equal(MainMenu.State.Exit, Menu.state);
        Run("key Escape", "call MainMenu.SettingsButton", "key Escape");
        Assert.Equal(MainMenu.State.Menu, Menu.state);
        Run("call MainMenu.PlayButton", "key Escape");
        Assert.Equal(MainMenu.State.Menu, Menu.state);
        Assert.True(Menu.mainPanel.activeSelf && !Menu.laboratoryPanel.activeSelf);
        Run("call MainMenu.PlayButton", "call MainMenu.PlayButton", "key Escape");
        Assert.Equal(MainMenu.State.Loading, Menu.state);

        // On a second load the state is Menu, so the social panel is offered once per run; Escape
        // and then Yes ask the engine to quit.
        Engine.LoadScene("Menu");
        Run("wait 0.1");
        Assert.Equal(MainMenu.State.Menu, Menu.state);
        Run("key Escape", "tap Yes");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void WithoutInternetTheNoticeAsksForItAndConfirmLeadsOn()
    {
        // With the net off a fresh load stops in Init with the localised notice, not its raw key,
        // and Confirm moves on to Menu.
        Run("net off");
        Engine.LoadScene("Menu");
        Run("wait 0.1");
        Assert.Equal(MainMenu.State.Init, Menu.state);
        Assert.Equal(XLocalization.Get("WifiConnectionRequire"), Menu.notify.text);
        Assert.NotEqual("WifiConnectionRequire", Menu.notify.text);
        Run("tap Confirm");
        Assert.Equal(MainMenu.State.Menu, Menu.state);
    }

    [Fact]
    public void EmailSignInChecksTheAddressThenEndsOnTheMenu()
    {
        // player@@example is refused: the state stays Email, the field's text is replaced by the
        // error message and the user is not registered.
        Run("tap Email", "type EmailField player@@example", "tap Confirm");
        Assert.Equal(MainMenu.State.Email, Menu.state);
        Assert.Equal("Invalid e-mail...", Menu.emailInputField.text);
        Assert.False(AppUsers.IsRegistered);
        Run("type EmailField player@example.com", "tap Confirm");
        Assert.Equal(MainMenu.State.Menu, Menu.state);
        Assert.True(AppUsers.IsRegistered);
    }

    [Fact]
    public void FacebookSignInEndsOnTheMenuAndPosts()
    {
        Run("tap Facebook");
        Assert.Equal(MainMenu.State.Menu, Menu.state);
        Assert.Contains("I play this cool game. https://apps.example/monsterlab", log.ToString());
    }

    [Fact]
    public void AchievementPaysItsRewardOnceAtItsGoal()
    {
        // Progress to one short of the goal pays nothing; the step that reaches it pays gold and
        // XP once, and progress after Done adds no more gold.
        Achievement researcher = AchievementsManager.achs.Find(a => a.name == "Researcher");
        AchievementsManager.AddProgress("Researcher", researcher.goal - 1);
        Assert.Equal(0, AchievementsManager.CurrentGold);
        AchievementsManager.AddProgress("Researcher", 1);
        Assert.Equal(researcher.gold, AchievementsManager.CurrentGold);
        Assert.Equal(researcher.xp, AchievementsManager.CurrentXP);
        AchievementsManager.AddProgress("Researcher", 1);
        Assert.Equal(researcher.gold, AchievementsManager.CurrentGold);
        Assert.True(researcher.Done);
    }

    [Fact]
    public void ProfileShowsEachAchievementTheLevelCurveAndKeepsANewName()
    {
        // 100 progress on each of the four gives 350 XP and 350 gold; level 2 starts at 300 XP and
        // needs 300 more, so the bar is (350 − 300) / 300 ≈ 0.167 and the field shows the level
        // plus one, 3.
        foreach (var name in new[] { "Researcher", "Dominator", "Killer", "Stealer" })
            AchievementsManager.AddProgress(name, 100);
        Assert.Equal(350, AchievementsManager.CurrentXP);
        Assert.Equal(2, AchievementsManager.CurrentLvl);
        Assert.Equal(300, AchievementsManager.CurrentXPFloor);
        Assert.Equal(300, AchievementsManager.XPToNextLevel);
        Run("call MainMenu.AchievementsButton");
        ProfileWindow profile = Find<ProfileWindow>();
        Assert.Equal(AchievementsManager.achs.Count, All<AchievementPanel>().Length);
        Assert.Equal("3", profile.playerLvlField.text);
        Assert.Equal("350", profile.playerGoldField.text);
        Assert.Equal(50f / 300f, profile.playerXPBar.fillAmount, 3);
        // Escape closes the window and returns to Social, and the typed name is still shown after
        // the scene is loaded again.
        Run("type PlayerName Zed", "key Escape");
        Assert.Null(Find<ProfileWindow>());
        Assert.Equal(MainMenu.State.Social, Menu.state);
        Engine.LoadScene("Menu");
        Run("wait 0.1", "call MainMenu.AchievementsButton");
        Assert.Equal("Zed", Find<ProfileWindow>().playerNameField.text);
    }

    [Fact]
    public void NotificationsShowAtTheirPlaceAndGoAway()
    {
        // TopBig puts the text above the screen's middle and BottomSmall below it; when
        // BottomSmall's is checked only one such text exists, and 4 s later none.
        Run("call NotificationDebug.TopBig");
        Text text = All<Text>().Single(t => t.text == "Test notification");
        Run("wait 1");
        Assert.True(text.transform.position.y > Screen.height / 2);
        Run("call NotificationDebug.BottomSmall", "wait 1");
        text = All<Text>().Single(t => t.text == "Test notification");
        Assert.True(text.transform.position.y < Screen.height / 2);
        Run("wait 4");
        Assert.DoesNotContain(All<Text>(), t => t.text == "Test notification");
    }
}
