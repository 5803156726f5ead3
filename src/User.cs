namespace Multiplayer {
	/// <summary>
	/// One row of the leaderboard: an opponent, not a real player.
	/// </summary>
	public class User {
		public string name;
		public int level;
		public int score;
	}
}
