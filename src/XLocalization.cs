using System.Collections.Generic;

public static class XLocalization
{
    private static Dictionary<string, string> table;

    public static void SetTable(Dictionary<string, string> strings)
    {
        table = strings;
    }

    /// <summary>
    /// The text for the key, or the key itself where the table has none.
    /// </summary>
    public static string Get(string key)
    {
        if (table == null)
            Languages.Init();
        string text;
        if (key != null && table.TryGetValue(key, out text))
            return text;
        return key;
    }
}
