/*
 * Every test class derives from Play, so xunit makes a new instance per test and the constructor
 * resets the engine, saved prefs and static game state before loading the menu; Dispose then fails
 * the test if the engine recorded an exception. Tests send commands through Run to Program.Run and
 * look things up with Find, All and Monster. Parallel runs are off because all tests share static
 * state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with nothing saved, and drives it with the example's commands.</summary>
public abstract class Play : IDisposable
{
    protected StringWriter log = new StringWriter();

    protected Play()
    {
        // Console output goes to log, where tests look for lines such as [sound] error.
        Console.SetOut(log);
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // These private static flags outlive a test; clearing them gives each test a first start.
        foreach (var flag in new[] { "noInternetWindowShowed", "socialPanelShowed" })
            typeof(MainMenu).GetField(flag, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Laboratory.monstersToPlay.Clear();
        GameController.multiplayer = false;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        UnityEngine.Random.InitState(1);
        Scenes.Register();
        Engine.LoadScene("Menu");
        Engine.Frame(Program.Step);
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Exceptions);
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines)
            Program.Run(line);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static T[] All<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>();
    }

    protected static MonsterInfo Monster(int id)
    {
        return MonsterManager.Instance.GetMonsterByID(id);
    }

    /// <summary>From the menu through the laboratory and the loading panel's touch into the level.</summary>
    protected static void ToGame()
    {
        Run("call MainMenu.PlayButton", "call MainMenu.PlayButton", "wait 0.2", "click 0 0", "wait 0.1");
        Assert.Equal("Game", Engine.SceneName);
    }
}
