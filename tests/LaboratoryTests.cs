/*
 * Checks the laboratory that the first PlayButton call opens: its tree of monster buttons, buying
 * with fusion, choosing the team, and how that team reaches the level's selector. Icon reads the
 * sprite name a tree button shows, such as locked, needbuy or the monster's own icon, and Buy taps
 * a monster and then the Buy button; both act on Laboratory.Instance, so the laboratory must be
 * open. Each test sets the static Laboratory.currentFusion directly to give itself a budget.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LaboratoryTests : Play
{
    static Laboratory Lab { get { return Laboratory.Instance; } }

    static string Icon(int id)
    {
        return Lab.buttons.Single(b => b.id == id).monsterIcon.sprite.name;
    }

    static void Buy(int id)
    {
        Run("tap Monster" + id, "tap Buy");
    }

    [Fact]
    public void TreeOpensAMonsterOnlyWhenEveryParentIsUnlockedAndBought()
    {
        Run("call MainMenu.PlayButton");
        // Monster 0 starts unlocked and bought; monster 1 needs buying, and monster 3 stays locked
        // until both 1 and 2 are bought.
        Assert.True(Monster(0).unlocked && Monster(0).hasBough);
        Assert.Equal("needbuy", Icon(1));
        Assert.Equal("locked", Icon(3));
        // Tapping a locked monster only plays the error sound, and the preview keeps monster 0's
        // class, 0.
        Run("tap Monster3");
        Assert.Contains("[sound] error", log.ToString());
        Assert.Equal("0", Lab.preview.klass.text);
        // Monsters 1 and 2 cost 3 fusion each: 6 drops to 3 after the first buy and the second
        // uses the rest.
        Laboratory.currentFusion = 6;
        Buy(1);
        Assert.Equal(3, Laboratory.currentFusion);
        Assert.True(Monster(1).hasBough);
        Assert.False(Monster(3).unlocked);
        Buy(2);
        Assert.True(Monster(3).unlocked);
        Assert.Equal("needbuy", Icon(3));
        Assert.Equal("icon2", Icon(2));
    }

    [Fact]
    public void BuyIsOfferedAndDoneOnlyWithEnoughFusion()
    {
        // Two fusion is one short of monster 2's price of 3, so the Buy button is hidden and even
        // a direct BuyMonster call changes nothing; the bar reads 2 / 10 = 0.2, and after buying
        // with 3 it reads 0.
        Laboratory.currentFusion = 2;
        Run("call MainMenu.PlayButton", "tap Monster2");
        Assert.Equal("7", Lab.preview.dna.text);
        Assert.False(Lab.buyButton.gameObject.activeSelf);
        Run("call Laboratory.BuyMonster");
        Assert.False(Monster(2).hasBough);
        Assert.Equal(2, Laboratory.currentFusion);
        Assert.Equal(0.2f, Lab.fusionBar.fillAmount, 3);
        Laboratory.currentFusion = 3;
        Run("tap Monster2");
        Assert.True(Lab.buyButton.gameObject.activeSelf);
        Run("tap Buy");
        Assert.True(Monster(2).hasBough && Lab.selectButton.gameObject.activeSelf);
        Assert.Equal(0f, Lab.fusionBar.fillAmount);
    }

    [Fact]
    public void SelectAddsToTheTeamDroppingTheOldestPastTheLimit()
    {
        // Ten fusion pays for 1 and 2 at 3 each, leaving 4, so it is topped up to 10 before
        // monster 3; selecting 1, 2 and 3 in turn keeps them in that order, clears monster 0's
        // mark and hides Select for monster 3, now in the team.
        Laboratory.currentFusion = 10;
        Run("call MainMenu.PlayButton");
        Buy(1);
        Buy(2);
        Laboratory.currentFusion = 10;
        Buy(3);
        foreach (var id in new[] { 1, 2, 3 })
            Run("tap Monster" + id, "tap Select");
        Assert.Equal(new[] { 1, 2, 3 }, Laboratory.monstersToPlay.Select(m => m.id));
        Assert.False(Lab.buttons[0].selectImage.gameObject.activeSelf);
        Assert.True(Lab.buttons[3].selectImage.gameObject.activeSelf);
        Assert.False(Lab.selectButton.gameObject.activeSelf);
    }

    [Fact]
    public void SelectorsChoiceIsTheMonsterATapSpawns()
    {
        // Three fusion buys monster 1 and Select adds it before the level loads; the selector then
        // has two buttons, the second picks monster 1 (green, the other white), and a tap spawns
        // it for 8 DNA, 50 to 42.
        Laboratory.currentFusion = 3;
        Run("call MainMenu.PlayButton");
        Buy(1);
        Run("tap Select", "call MainMenu.PlayButton", "wait 0.2", "click 0 0", "wait 0.1");
        Assert.Equal(2, All<MonsterButton>().Length);
        Run("tap MonsterButton(Clone) 2");
        Assert.Equal(1, MonsterSelector.Instance.currentMonster.id);
        Assert.Equal(Color.green, MonsterSelector.Instance.buttons[1].GetComponent<Image>().color);
        Assert.Equal(Color.white, MonsterSelector.Instance.buttons[0].GetComponent<Image>().color);
        Run("click -4.4 0");
        Assert.Equal(1, Find<Monster>().info.id);
        Assert.Equal(42, GameController.Instance.player.currentDNA);
    }

    [Fact]
    public void DelayedLoadWaitsForTheTouch()
    {
        // The first call opens the laboratory and the second starts the load; a second later the
        // scene is still Menu, the bar is full with its parent hidden, and only the click loads
        // Game.
        Run("call MainMenu.PlayButton", "call MainMenu.PlayButton", "wait 1");
        Assert.Equal("Menu", Engine.SceneName);
        LevelLoader loader = LevelLoader.Instance;
        Assert.Equal(XLocalization.Get("TouchToStart"), loader.loadingText.text);
        Assert.Equal(1f, loader.loadingBar.fillAmount);
        Assert.False(loader.loadingBar.transform.parent.gameObject.activeSelf);
        Run("click 0 0");
        Assert.Equal("Game", Engine.SceneName);
    }

    [Fact]
    public void GameBarsFollowTheLaboratoriesAndTheSavedFusion()
    {
        // Each bar shows a share of its full value: 45 DNA fills 0.9 (45 of 50) and 4 fusion 0.4
        // (4 of 10); the 0.1 s wait lets GameUI pick up values set just before.
        Laboratory.currentFusion = 4;
        ToGame();
        GameUI bars = Find<GameUI>();
        bars.lab1.currentDNA = 45;
        bars.lab2.currentSubstance = 55;
        Run("wait 0.1");
        Assert.Equal(0.9f, bars.DNABar.fillAmount, 3);
        Assert.Equal(1f, bars.substanceBar1.fillAmount);
        Assert.Equal(0.5f, bars.substanceBar2.fillAmount, 3);
        Assert.Equal(0.4f, bars.FusionBar.fillAmount, 3);
    }

    [Fact]
    public void BackgroundCoversTheCamerasView()
    {
        ToGame();
        // The expected scale is the view width, 10 × 1920 / 1080 ≈ 17.78 for a view 10 high, over
        // 10, ≈ 1.778; with orthographicSize 10 the view is 20 high, so it doubles to ≈ 3.556 and
        // is checked on y, showing both axes get the same factor within 0.1 s.
        Assert.Equal(10f * 1920 / 1080 / 10f, Find<AutoStretchSprite>().transform.localScale.x, 3);
        Camera.main.orthographicSize = 10f;
        Run("wait 0.1");
        Assert.Equal(20f * 1920 / 1080 / 10f, Find<AutoStretchSprite>().transform.localScale.y, 3);
    }
}
