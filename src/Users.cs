using System.Collections.Generic;
using UnityEngine;

namespace Multiplayer {
	/// <summary>
	/// Made-up opponents. Each period's list is built from a seed taken from the date, so it stays
	/// the same all day long. Only the "RealUser" is the actual player.
	/// </summary>
	public class Users {
		public enum Period {
			DAY,
		}

		public const int TOP_COUNT = 100;

		private static readonly string[] NAMES = {
			"Alex", "Bolt", "Cyborg", "DarkLab", "Doc", "Eva", "Frank", "Geneva", "Helix", "Igor",
			"Jinx", "Kora", "Lazarus", "Mad Max", "Nova", "Oscar", "Plasma", "Quark", "Rex", "Serum",
			"Tesla", "Toxic", "Ursa", "Viper", "Wolf", "Xeno", "Yeti", "Zed", "Mutant", "Professor",
		};

		private static Users _instance;
		public static Users Instance {
			get {
				if (_instance == null)
					_instance = new Users ();
				return _instance;
			}
		}

		/// <summary>
		/// Sorted by score, lowest first: the last entry is rank 1.
		/// </summary>
		public List<User> currentUsers = new List<User> ();

		public static string NickNameRealUser {
			get { return AppInfo.Instance.PlayerName; }
		}

		public static int ScoreRealUser {
			get { return AchievementsManager.CurrentXP; }
		}

		public static int LevelRealUser {
			get { return AchievementsManager.CurrentLvl + 1; }
		}

		public void ChangeTop (Period period) {
			System.DateTime today = System.DateTime.Today;
			System.Random rnd = new System.Random (today.Year * 1000 + today.DayOfYear + (int)period * 7919);

			List<int> scores = new List<int> ();
			for (int i = 0; i < TOP_COUNT; i++)
				scores.Add (rnd.Next (10, 10000));
			scores.Sort ();

			currentUsers = new List<User> ();
			for (int i = 0; i < TOP_COUNT; i++) {
				User user = new User ();
				user.name = NAMES [rnd.Next (NAMES.Length)];
				user.score = scores [i];
				user.level = 1 + user.score / 500;
				currentUsers.Add (user);
			}
		}

		/// <summary>
		/// Index of the first opponent whose score is not below the player's, kept between 2 and
		/// Count - 3 so that two rows fit on each side.
		/// </summary>
		public int GetCurrentPositionRealPlayer () {
			if (currentUsers.Count < 5)
				ChangeTop (Period.DAY);

			int score = ScoreRealUser;
			int pos = 0;
			while (pos < currentUsers.Count && currentUsers [pos].score < score)
				pos++;

			return Mathf.Clamp (pos, 2, currentUsers.Count - 3);
		}

		/// <summary>
		/// An opponent's name for "you vs them".
		/// </summary>
		public string GetPlayer () {
			return NAMES [Random.Range (0, NAMES.Length)];
		}
	}
}
