/*
 * Checks one level of play through the Play harness. Level enters the Game scene and keeps the
 * player's Laborant and its opponent, and each test then sets their DNA, substance or AI before
 * driving the level with clicks and waits. A tap on the left spawns a monster for 5 DNA, a monster
 * that reaches the enemy turns back and pays on coming home, and a win or a loss moves
 * GameController.currentLevel and pauses the game until Replay or Menu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play
{
    Laborant player, enemy;

    /// <summary>
    /// Both fields are read after ToGame, so they point at the Laborants of the scene just loaded;
    /// a test that sets GameController.currentLevel must do it before calling Level.
    /// </summary>
    void Level()
    {
        ToGame();
        player = GameController.Instance.player;
        enemy = player.opponent;
    }

    [Fact]
    public void LevelWaitsWithItsNumberThenTheTextGrowsAndFadesOut()
    {
        GameController.currentLevel = 2;
        Level();
        Text level = GameController.Instance.levelText;
        Assert.Equal(GameController.GameState.Wait, GameController.Instance.state);
        // The text shows currentLevel plus one, so index 2 reads as Level 3.
        Assert.Equal("Level 3", level.text);
        // The text starts almost transparent and scaled near zero, has grown and faded in by 2 s,
        // and is disabled 2.2 s later.
        Assert.True(level.color.a < 0.2f && level.rectTransform.localScale.x < 0.2f);
        Run("wait 2");
        Assert.True(level.color.a > 0.9f && level.rectTransform.localScale.x > 0.9f);
        Run("wait 2.2");
        Assert.False(level.enabled);
    }

    [Fact]
    public void TapOnTheSpawnAreaStartsSpawnsAndPaysOrIsRefusedWithoutDNA()
    {
        Level();
        // At x −4.4 the tap lies in the player's spawn area: the first tap also moves the state
        // from Wait to Game and spawns monster 0 there, taking DNA from 50 to 45 and showing −5.
        Run("click -4.4 1");
        Assert.Equal(GameController.GameState.Game, GameController.Instance.state);
        Monster spawned = All<Monster>().Single(m => m.info.id == 0 && m.transform.position.x < 0);
        Assert.Equal(-4.4f, spawned.transform.position.x, 2);
        Assert.Equal(45, player.currentDNA);
        Assert.Contains(All<Text>(), t => t.text == "-5");
        // With 4 DNA, below the cost of 5, a tap spawns nothing, keeps the DNA and shows x; a tap
        // at 0 0 spawns nothing either.
        player.currentDNA = 4;
        int count = All<Monster>().Length;
        Run("click -4.4 -1");
        Assert.Equal(count, All<Monster>().Length);
        Assert.Equal(4, player.currentDNA);
        Assert.Contains(All<Text>(), t => t.text == "x");
        Run("click 0 0");
        Assert.Equal(count, All<Monster>().Length);
    }

    [Fact]
    public void MonsterStealsAtTheEnemyBaseAndComesHome()
    {
        Level();
        // With the enemy's AI off, the player's monster is the only one on the field.
        enemy.GetComponent<LaborantAI>().enabled = false;
        // After 7 s the monster has turned back (revert) with the enemy's substance at 105; 9 s
        // later it is home and gone, DNA is back from 45 to 50 and Stealer has 5 progress.
        Run("click -4.4 0", "wait 7");
        Monster m = Find<Monster>();
        Assert.True(m.revert);
        Assert.Equal(105, enemy.currentSubstance);
        Assert.Equal(45, player.currentDNA);
        Run("wait 9");
        Assert.Empty(All<Monster>());
        Assert.Equal(50, player.currentDNA);
        Assert.Equal(5, AchievementsManager.achs.Find(a => a.name == "Stealer").Progress);
    }

    [Fact]
    public void WinMovesTheLevelUpAndKeepsTheBestTimeThenReplayRefills()
    {
        // A saved 999 s is beaten by a win in 6 to 8 s, so the lower time is kept under the key of
        // the level shown as 1; gTime prints the whole seconds after 00 : 0, so 7 s reads 00 : 07.
        PlayerPrefs.SetFloat("Level_GameTime_1", 999f);
        Level();
        enemy.GetComponent<LaborantAI>().enabled = false;
        enemy.currentSubstance = 5;
        Run("click -4.4 0", "wait 7");
        Assert.Equal(GameMenu.State.End, GameMenu.Instance.state);
        Assert.True(GameMenu.Instance.endPanel.activeSelf);
        Assert.Equal(1, GameController.currentLevel);
        float best = PlayerPrefs.GetFloat("Level_GameTime_1");
        Assert.InRange(best, 6f, 8f);
        Assert.Equal(GameController.Instance.gTime.text, "00 : 0" + (int)best);
        // A finished level sets timeScale to 0 and clears the monsters; Replay sets it back to 1
        // and refills DNA from 1 to 50.
        Assert.Equal(0f, Time.timeScale);
        Assert.Empty(All<Monster>());

        player.currentDNA = 1;
        Run("tap Replay");
        Assert.False(GameMenu.Instance.endPanel.activeSelf);
        Assert.Equal(GameMenu.State.Play, GameMenu.Instance.state);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(50, player.currentDNA);
    }

    [Fact]
    public void LossMovesTheLevelDownAndSavesNoTime()
    {
        // A loss on index 2 (shown as Level 3) drops currentLevel to 1 and writes no
        // Level_GameTime_3, so GetFloat gives 0; Play starts the level without a tap, and with 1
        // substance the loss comes within 12 s.
        GameController.currentLevel = 2;
        Level();
        player.currentSubstance = 1;
        Run("call GameController.Play", "wait 12");
        Assert.Equal(GameMenu.State.End, GameMenu.Instance.state);
        Assert.Equal(1, GameController.currentLevel);
        Assert.Equal(0f, PlayerPrefs.GetFloat("Level_GameTime_3"));
        Run("tap Menu", "wait 0.1");
        Assert.Equal("Menu", Engine.SceneName);
    }

    [Fact]
    public void AIWalksDownToTheFirstMonsterItCanPayForMonsterZeroIncluded()
    {
        // The AI starts at monster 3, but 5 DNA pays only for monster 0, which costs 5, so it
        // spawns that on its own side (x > 0) and is left with 0.
        GameController.currentLevel = 3;
        Level();
        enemy.currentMonster = Monster(3);
        enemy.currentDNA = 5;
        Run("call GameController.Play");
        Assert.Equal(0, enemy.currentMonster.id);
        Assert.Equal(0, enemy.currentDNA);
        Assert.True(Find<Monster>().transform.position.x > 0);
    }

    [Fact]
    public void KillDropsABonusThatAClickCollectsAndSendsHome()
    {
        Level();
        enemy.GetComponent<LaborantAI>().enabled = false;
        Run("click -4.4 0");
        // A second monster 0.8 to the right of the player's one at −4.4 meets it at once: within
        // 0.1 s one is gone, counted as a kill and not a loss, and a bonus is left near −3.6.
        MonsterManager.Instance.SpawnMonster(Monster(0), new Vector3(-3.6f, 0f), player, enemy);
        Run("wait 0.1");
        Assert.Equal(1, GameController.Instance.killedMonsters);
        Assert.Equal(0, GameController.Instance.lostMonsters);
        Assert.Single(All<Monster>());
        Bonus bonus = All<Bonus>().Last();
        int dna = player.currentDNA;
        // Clicking the bonus's spot collects it: it moves left, counts as one DNA or fusion pickup
        // and is gone within another second.
        Run("click -3.6 0", "wait 0.5");
        Assert.True(bonus.transform.position.x < -3.6f);
        Assert.Equal(1, GameController.Instance.collectedDNA + GameController.Instance.collectedFusion);
        Run("wait 1");
        Assert.Empty(All<Bonus>());
    }
}
