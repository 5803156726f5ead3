/*
 * Keeps a fixed achievement list together with the player's gold and XP, read from and written to
 * PlayerPrefs on every access. AddProgress finds an achievement by name, caps its progress at the
 * goal and pays its gold and XP when it is reached. Level, level floor and level width are all
 * computed from total XP.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Achievements, gold and XP, all saved in PlayerPrefs.
/// </summary>
public static class AchievementsManager
{
    public static List<Achievement> achs = new List<Achievement>
    {
        new Achievement("Energy Collector", 100, 50, 50),
        new Achievement("Resource Collector", 50, 50, 50),
        new Achievement("Dominator", 10, 100, 100),
        new Achievement("Constructor", 100, 50, 50),
        new Achievement("Stealer", 50, 50, 50),
        new Achievement("Killer", 100, 100, 100),
        new Achievement("Researcher", 5, 100, 100),
    };

    /// <summary>
    /// Progress stops at the goal; the reward is paid when the goal is first reached.
    /// </summary>
    public static void AddProgress(string name, int amount)
    {
        Achievement ach = achs.Find(a => a.name == name);
        // Unknown names, finished achievements and non-positive amounts are ignored, so a reward
        // cannot be paid twice.
        if (ach == null || ach.Done || amount <= 0)
            return;
        // Progress 95 of 100 plus 10 stores 100.
        ach.Progress = Mathf.Min(ach.Progress + amount, ach.goal);
        if (ach.Done)
        {
            AddGold(ach.gold);
            PlayerPrefs.SetInt("XP", CurrentXP + ach.xp);
        }
    }

    public static int CurrentGold
    {
        get { return PlayerPrefs.GetInt("Gold", 0); }
    }

    public static void AddGold(int count)
    {
        PlayerPrefs.SetInt("Gold", CurrentGold + count);
    }

    public static void RemoveGold(int count)
    {
        // Gold never drops below zero.
        PlayerPrefs.SetInt("Gold", Mathf.Max(CurrentGold - count, 0));
    }

    public static int CurrentXP
    {
        get { return PlayerPrefs.GetInt("XP", 0); }
    }

    /// <summary>
    /// Level n (0-based) spans 100 * (n + 1) XP: levels start at 0, 100, 300, 600...
    /// </summary>
    static int LevelFloor(int lvl)
    {
        return 50 * lvl * (lvl + 1);
    }

    public static int CurrentLvl
    {
        get
        {
            int lvl = 0;
            // With 250 XP the floor of level 1 (100) is reached but not that of level 2 (300), so
            // the level is 1.
            while (CurrentXP >= LevelFloor(lvl + 1))
                lvl++;
            return lvl;
        }
    }

    public static int CurrentXPFloor
    {
        get { return LevelFloor(CurrentLvl); }
    }

    public static int XPToNextLevel
    {
        // The current level's width: level 1 runs from 100 to 300, so 200.
        get { return 100 * (CurrentLvl + 1); }
    }
}
