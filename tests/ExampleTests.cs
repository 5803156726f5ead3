/*
 * Drives one session with Run: a PlayButton call opens the laboratory, where Monster3 shows a
 * locked icon, and a second call, waits and a touch reach the Game scene showing Level 1 and a tap
 * hint.
 */
using Xunit;

public class ExampleTests : Play
{
    [Fact]
    public void ReadmeSessionGoesFromTheMenuThroughTheLaboratoryToTheWaitingLevel()
    {
        Run("show", "call MainMenu.PlayButton");
        string lab = Program.Show();
        Assert.Contains("Laboratory", lab);
        Assert.Contains("Monster3 [slot 1.00]\n        Icon [locked 1.00]", lab);
        Run("call MainMenu.PlayButton", "wait 1", "click 0 0", "wait 1");
        string game = Program.Show();
        Assert.StartsWith("Scene Game", game);
        Assert.Contains("LevelText \"Level 1\"", game);
        Assert.Contains("TapHint", game);
    }
}
