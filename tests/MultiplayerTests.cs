/*
 * Checks the two online menus: the leaderboard MainMenu opens from the list in Multiplayer.Users,
 * and the multiplayer start that looks for an opponent before the level runs. The Play harness
 * starts with the network reachable, and the net command switches it off and on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MultiplayerTests : Play
{
    [Fact]
    public void LeaderboardShowsTheTopThreeAGapAndThePlayerBetweenTwoOnEachSide()
    {
        // Reaching every goal gives the player a score of 500.
        foreach (var a in AchievementsManager.achs)
            AchievementsManager.AddProgress(a.name, a.goal);
        Run("call MainMenu.LeaderboardButton_OnClick");
        var users = Multiplayer.Users.Instance.currentUsers;
        // Ranks run down from the end of the list, users[99] being first, so index i shows as 100
        // − i; pos is where 500 falls, clamped to 2..97 so two users exist on each side, and
        // FindIndex's −1 for no match becomes 2. The nine rows are three leaders, ..., two above,
        // the player in red at 100 − pos, and two below.
        int pos = Mathf.Clamp(users.FindIndex(u => u.score >= 500), 2, 97);
        Transform table = Find<MultiplayerLeaderboard>().textTable.transform;
        var nicks = Enumerable.Range(0, table.childCount).Select(i => table.GetChild(i).GetComponentsInChildren<Text>().First(t => t.name == "Nick").text).ToList();
        Assert.Equal(9, nicks.Count);
        Assert.Equal("<color=\"lime\">1." + users[99].name + "</color>", nicks[0]);
        Assert.StartsWith("3.", nicks[2]);
        Assert.Equal("...", nicks[3]);
        Assert.Equal((98 - pos) + "." + users[pos + 2].name, nicks[4]);
        Assert.Equal("<color=\"red\">" + (100 - pos) + ".Player</color>", nicks[6]);
        Assert.Equal((102 - pos) + "." + users[pos - 2].name, nicks[8]);
        Assert.Equal("<color=\"red\">500</color>", table.GetChild(6).GetComponentsInChildren<Text>().Last().text);
        Run("key Escape");
        Assert.Null(Find<MultiplayerPanel>());
        Run("call MainMenu.LeaderboardButton_OnClick", "call MultiplayerPanel.Sharing");
        Assert.Contains("[Sharing] post: Your score 500", log.ToString());
    }

    [Fact]
    public void MultiplayerFindsAnOpponentThenStartsTheLevelOnlyOnline()
    {
        // Offline, MultiplayerButton only shows a notice and leaves the flag false; online, the
        // touch loads Game, the text waits for 3.5 s, then pairs the players while still in Find,
        // and by 5.5 s the level runs with its level text hidden.
        Run("net off", "call MainMenu.MultiplayerButton");
        Assert.False(GameController.multiplayer);
        Assert.Contains(All<Text>(), t => t.text.Contains("check your internet connection"));
        Run("net on", "call MainMenu.MultiplayerButton", "wait 0.2", "click 0 0");
        Assert.Equal("Game", Engine.SceneName);
        Run("wait 1");
        Assert.Equal("Find opponent. Please wait...", GameController.Instance.findText.text);
        Run("wait 2.5");
        Assert.StartsWith("Player\nvs\n", GameController.Instance.findText.text);
        Assert.Equal(GameController.GameState.Find, GameController.Instance.state);
        Run("wait 2");
        Assert.Equal(GameController.GameState.Game, GameController.Instance.state);
        Assert.False(GameController.Instance.levelText.gameObject.activeSelf);
    }
}
