public static class LevelsManager
{
    /// <summary>
    /// Whether a level list is set for the levels panel; this project sets none.
    /// </summary>
    public static bool HasLevels { get; set; }

    /// <summary>
    /// The one "Game" scene plays the saved GameController.currentLevel, so id is unused until a
    /// level list exists.
    /// </summary>
    public static void LoadGameLevel(int id)
    {
        LevelLoader.Instance.LoadLevel("Game", delayed: true);
    }
}
