/*
 * Rebuilds the profile view from the static data in AchievementsManager. Setup destroys the
 * achievement panels from any earlier call, spawns one per achievement, and fills the level, gold,
 * XP bar and name fields. Name edits are written back to AppInfo.Instance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProfileWindow : MonoBehaviour {
    public Text playerLvlField, playerGoldField;
    public Image playerXPBar;
    public InputField playerNameField;

    public GameObject achievementsContainer;
    public AchievementPanel achievementPrefab;
    List<AchievementPanel> achievementPanels = new List<AchievementPanel> ();

	public void Setup(){
        if (achievementPanels.Count > 0){
            foreach (AchievementPanel ap in achievementPanels)
                Destroy (ap.gameObject);
        }
        // Clearing after the destroys keeps repeated Setup calls from holding references to
        // destroyed panels.
        achievementPanels.Clear ();
        for (int i = 0; i < AchievementsManager.achs.Count; i++) {
            AchievementPanel ap = Instantiate (achievementPrefab);
            ap.transform.SetParent (achievementsContainer.transform);
            // SetParent keeps world scale by default, so local scale is reset to match the prefab.
            ap.transform.localScale = Vector3.one;
            ap.Setup (AchievementsManager.achs [i]);
            achievementPanels.Add (ap);
        }

        // Level is zero-based, so 0 shows as "1".
        playerLvlField.text = ""+(AchievementsManager.CurrentLvl + 1);
        playerGoldField.text = AchievementsManager.CurrentGold.ToString ();

        // Fill is progress within the current level, e.g. XP 150, floor 100, 200 to next gives
        // 0.25.
        playerXPBar.fillAmount = (AchievementsManager.CurrentXP - AchievementsManager.CurrentXPFloor) / (float)AchievementsManager.XPToNextLevel;

        playerNameField.text = AppInfo.Instance.PlayerName;

	}
		
	public void OnEndEditPlayerName(string text){
		AppInfo.Instance.PlayerName = playerNameField.text;
	}
}
