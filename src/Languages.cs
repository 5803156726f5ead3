using System.Collections.Generic;

/// <summary>
/// The text table. Only keys whose text differs from the key itself are listed.
/// </summary>
public static class Languages
{
    private static readonly Dictionary<string, string> English = new Dictionary<string, string>
    {
        { "TouchToStart", "Touch to start" },
        { "WifiConnectionRequire", "An internet connection is required" },
        { "Loading", "Loading..." },
    };

    public static void Init()
    {
        XLocalization.SetTable(English);
    }
}
