using UnityEngine;

/// <summary>
/// A goal with a gold and XP reward; progress is saved in PlayerPrefs under the name.
/// </summary>
public class Achievement
{
    public string name;
    public int goal, gold, xp;

    public Achievement(string name, int goal, int gold, int xp)
    {
        this.name = name;
        this.goal = goal;
        this.gold = gold;
        this.xp = xp;
    }

    public int Progress
    {
        get { return PlayerPrefs.GetInt("Achievement_" + name, 0); }
        set { PlayerPrefs.SetInt("Achievement_" + name, value); }
    }

    public bool Done
    {
        get { return Progress >= goal; }
    }
}
