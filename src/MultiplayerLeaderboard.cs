/*
 * Fills a leaderboard table with eight rows built from one row prefab: the top three players of
 * the daily top, a "..." gap row, the two players ranked above the real player, the real player,
 * and the two ranked below. Awake switches the shared user list to the daily period and builds the
 * rows at once. Each row's Text children are matched by the names "Nick", "Levels" and "Score" and
 * filled in, and the row is then parented under textTable. The list is read back to front: index i
 * shows rank posTop - i, so the best player is at index posTop - 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerLeaderboard : MonoBehaviour {

	/// <summary>
	/// Container that receives each built row, in the order the rows are built.
	/// </summary>
	public GameObject textTable;

	// Use this for initialization
	void Awake () {

		
		// Each call appends eight new rows and never removes existing children of textTable, so
		// calling LoadKey again adds a second set.
		LoadKey ();

		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void LoadKey()
	{
		
		Multiplayer.Users.Instance.ChangeTop(Multiplayer.Users.Period.DAY);
		int posTop = Multiplayer.Users.TOP_COUNT;

		// Every index read below must exist, namely posTop - 3 through posTop - 1 and pos - 2
		// through pos + 2; otherwise List indexing throws ArgumentOutOfRangeException and the
		// remaining rows are not built.
		List<Multiplayer.User> users = Multiplayer.Users.Instance.currentUsers;

		// pos is the real player's index in users, and the rank shown for them is posTop - pos.
		// With posTop 100 and pos 60, the neighbour rows show ranks 38 and 39 (indices 62 and 61),
		// then 40 for the player, then 41 and 42 (indices 59 and 58).
		int pos = Multiplayer.Users.Instance.GetCurrentPositionRealPlayer();
		// The player's own row uses these separately stored nickname, score and level, not
		// users[pos].
		string nickReal = Multiplayer.Users.NickNameRealUser;
		int scoreReal =Multiplayer.Users.ScoreRealUser;
		int levelReal = Multiplayer.Users.LevelRealUser;

		// Loaded by name from a Resources folder; the result is null if no GameObject asset has
		// that name.
		GameObject lineLeaders = Resources.Load("LineLeaderBoard") as GameObject;
		GameObject line1 = Instantiate(lineLeaders);

		if (lineLeaders != null)
		{
				lineLeaders.transform.localScale = Vector3.one;
			line1.transform.localScale = Vector3.one;
			// GetComponentsInChildren also returns a Text on the row's root object, and any Text
			// not named Nick, Levels or Score keeps its prefab content.
			Text[] textsComp = line1.GetComponentsInChildren<Text>();
			foreach (var item in textsComp)
			{
				Debug.Log("item" + item);
				Debug.Log("name:" + item.name);
				if (item.name == "Nick")
				{
					// Unity UI rich text renders the color tag, so first place is lime, second
					// yellow, third plain and the player's row red.
					item.text = "<color=\"lime\">1." +users[posTop - 1].name+"</color>";
				}

				if (item.name == "Levels")
				{
					item.text = "<color=\"lime\">"+users[posTop - 1].level+"</color>";
				}
				if (item.name == "Score")
				{
					item.text = "<color=\"lime\">"+users[posTop - 1].score+"</color>";
				}

				// The chained assignment resets both the Text and the whole row to unit scale on
				// each pass, so the row's reset repeats once per Text.
				item.transform.localScale = line1.transform.localScale = Vector3.one;
			}

				// SetParent keeps the world position by default, so the row's local position and
				// scale may be adjusted to fit the new parent.
				line1.transform.SetParent (textTable.transform);
		}
		else
		{
			Debug.LogError("[MultiplayerPanel] Missing prefab");
		}

		GameObject line2 = Instantiate(lineLeaders);
		if (lineLeaders != null)
		{
			lineLeaders.transform.localScale = Vector3.one;
			line2.transform.localScale = Vector3.one;
			Text[] textsComp = line2.GetComponentsInChildren<Text>();
			foreach (var item in textsComp)
			{
				Debug.Log("item" + item);
				Debug.Log("name:" + item.name);
				if (item.name == "Nick")
				{
					item.text = "<color=\"yellow\">2."+users[posTop - 2].name+"</color>";
				}

				if (item.name == "Levels")
				{
					item.text = "<color=\"yellow\">"+users[posTop - 2].level+"</color>";
				}
				if (item.name == "Score")
				{
					item.text = "<color=\"yellow\">"+users[posTop - 2].score+"</color>";
				}

				item.transform.localScale = line2.transform.localScale = Vector3.one;
			}

			line2.transform.SetParent (textTable.transform);
		}
		else
		{
			Debug.LogError("[MultiplayerPanel] Missing prefab");
		}

		GameObject line3 = Instantiate(lineLeaders);
		if (lineLeaders != null)
		{
				lineLeaders.transform.localScale = Vector3.one;
			line3.transform.localScale = Vector3.one;
			Text[] textsComp = line3.GetComponentsInChildren<Text>();
			foreach (var item in textsComp)
			{ 
				Debug.Log("item" + item);
				Debug.Log("name:" + item.name);
				if (item.name == "Nick")
				{
					// Third place has no color tag, so the level and score are written with plain
					// ToString.
					item.text = "3."+users[posTop - 3].name;
				}

				if (item.name == "Levels")
				{
					item.text = users[posTop - 3].level.ToString();
				}
				if (item.name == "Score")
				{
					item.text = users[posTop - 3].score.ToString();
				}

				item.transform.localScale = line3 .transform.localScale = Vector3.one;
			}
			line3.transform.SetParent (textTable.transform);
		}
		else
		{
			Debug.LogError("[MultiplayerPanel] Missing prefab");
		}
			
		GameObject gaps2 = Instantiate(lineLeaders);
		if (lineLeaders != null)
		{
				lineLeaders.transform.localScale = Vector3.one;
			gaps2.transform.localScale = Vector3.one;
			Text[] textsComp = gaps2.GetComponentsInChildren<Text>();
			foreach (var item in textsComp)
			{
				Debug.Log("item" + item);
				Debug.Log("name:" + item.name);
				if (item.name == "Nick")
				{
					// The gap row separates the top three from the player's neighbourhood, and its
					// level and score cells are left blank.
					item.text = "...";
				}

				if (item.name == "Levels")
				{
					item.text = string.Empty;
					// Also hides the first Image found on the Levels text or its children, and
					// throws NullReferenceException if there is none.
					item.GetComponentInChildren<Image>().enabled = false;
				}
				if (item.name == "Score")
				{
					item.text = string.Empty;
				}

				item.transform.localScale = gaps2.transform.localScale = Vector3.one;
			}
			gaps2.transform.SetParent (textTable.transform);
		}
		else
		{
			Debug.LogError("[MultiplayerPanel] Missing prefab");
		}

		GameObject line20 = Instantiate(lineLeaders);
		if (lineLeaders != null)
		{
				lineLeaders.transform.localScale = Vector3.one;
			line20.transform.localScale = Vector3.one;
			Text[] textsComp = line20.GetComponentsInChildren<Text>();
			foreach (var item in textsComp)
			{
				Debug.Log("item" + item);
				Debug.Log("name:" + item.name);
				if (item.name == "Nick")
				{
					// Rank posTop - pos - 2 is two places better than the player, because higher
					// indices hold better ranks.
					item.text = (posTop - pos - 2).ToString() + "." + users[pos + 2].name;
				}

				if (item.name == "Levels")
				{
					item.text = users[pos + 2].level.ToString();
				}
				if (item.name == "Score")
				{
					item.text = users[pos + 2].score.ToString();
				}

				item.transform.localScale = line20.transform.localScale = Vector3.one;
			}
			line20.transform.SetParent (textTable.transform);
		}
		else
		{
			Debug.LogError("[MultiplayerPanel] Missing prefab");
		}

		GameObject line21 = Instantiate(lineLeaders);
		if (lineLeaders != null)
		{
			lineLeaders.transform.localScale = Vector3.one;
			line21.transform.localScale = Vector3.one;
			Text[] textsComp = line21.GetComponentsInChildren<Text>();
			foreach (var item in textsComp)
			{
				Debug.Log("item" + item);
				Debug.Log("name:" + item.name);
				if (item.name == "Nick")
				{
					item.text = (posTop - pos-1).ToString()+ "."+users[pos + 1].name;
				}

				if (item.name == "Levels")
				{
					item.text = users[pos + 1].level.ToString();
				}
				if (item.name == "Score")
				{
					item.text = users[pos + 1].score.ToString();
				}

				item.transform.localScale = line21.transform.localScale = Vector3.one;
			}
			line21.transform.SetParent (textTable.transform);
		}
		else
		{
			Debug.LogError("[MultiplayerPanel] Missing prefab");
		}	

		GameObject line22 = Instantiate(lineLeaders);
		if (lineLeaders != null)
		{
			lineLeaders.transform.localScale = Vector3.one;
			line22.transform.localScale = Vector3.one;
			Text[] textsComp = line22.GetComponentsInChildren<Text>();
			foreach (var item in textsComp)
			{
				Debug.Log("item" + item);
				Debug.Log("name:" + item.name);
				if (item.name == "Nick")
				{
					// The rank is posTop - pos, with nickname, level and score taken from the
					// separate real-user values.
					item.text = "<color=\"red\">" + (posTop - pos).ToString()+ "."+nickReal + "</color>";
				}

				if (item.name == "Levels")
				{
					item.text = "<color=\"red\">" + levelReal + "</color>";
				}
				if (item.name == "Score")
				{
					item.text = "<color=\"red\">" + scoreReal + "</color>";
				}

				item.transform.localScale = line22.transform.localScale = Vector3.one;
			}
			line22.transform.SetParent (textTable.transform);
		}
		else
		{
			Debug.LogError("[MultiplayerPanel] Missing prefab");
		}

		GameObject line23 = Instantiate(lineLeaders);
		if (lineLeaders != null)
		{
			lineLeaders.transform.localScale = Vector3.one;
			line23.transform.localScale = Vector3.one;
			Text[] textsComp = line23.GetComponentsInChildren<Text>();
			foreach (var item in textsComp)
			{
				Debug.Log("item" + item);
				Debug.Log("name:" + item.name);
				if (item.name == "Nick")
				{
						// Indices below pos hold worse ranks: users[pos - 1] shows rank posTop -
						// pos + 1.
						item.text = (posTop - pos + 1).ToString()+ "."+users[pos - 1].name;
				}

				if (item.name == "Levels")
				{
					item.text = users[pos - 1].level.ToString();
				}
				if (item.name == "Score")
				{
					item.text = users[pos - 1].score.ToString();
				}

				item.transform.localScale = line23.transform.localScale = Vector3.one;
			}
			line23.transform.SetParent (textTable.transform);
		}
		else
		{
			Debug.LogError("[MultiplayerPanel] Missing prefab");
		}

		GameObject line24 = Instantiate(lineLeaders);
		if (lineLeaders != null)
		{
			lineLeaders.transform.localScale = Vector3.one;
			line24.transform.localScale = Vector3.one;
			Text[] textsComp = line24.GetComponentsInChildren<Text>();
			foreach (var item in textsComp)
			{
				Debug.Log("item" + item);
				Debug.Log("name:" + item.name);
				if (item.name == "Nick")
				{
						item.text = (posTop - pos + 2).ToString()+ "."+users[pos - 2].name;
				}

				if (item.name == "Levels")
				{
					item.text = users[pos - 2].level.ToString();
				}
				if (item.name == "Score")
				{
					item.text = users[pos - 2].score.ToString();
				}

				item.transform.localScale = line24.transform.localScale = Vector3.one;
			}
			line24.transform.SetParent (textTable.transform);
		}
		else
		{
			Debug.LogError("[MultiplayerPanel] Missing prefab");
		}

		// Runs after all rows are parented and resets only direct children of this object to unit
		// scale; objects deeper in the hierarchy keep whatever scale SetParent gave them.
		for (int i = 0; i < this.gameObject.transform.childCount; i++)
			this.gameObject.transform.GetChild (i).localScale = Vector3.one;
	
	}


	string GenSeparator(int count)
	{
		// The count is multiplied by 2.379 and truncated: count 10 gives 23.79, so 23 spaces are
		// returned, and zero or negative input returns an empty string.
		count = (int)(count * 2.379);
		string str = string.Empty;

		for (int i = 0; i < count; i++)
		{
			str += " ";
		}

		return str;
	}
}
