/*
 * Describes one monster type whose unlock and purchase flags are saved in PlayerPrefs under keys
 * built from its id.
 */
using UnityEngine;

[System.Serializable]
public class MonsterInfo {
	public int id;
    public Sprite[] anim;
    public Sprite icon;
    public int type;
    public int weight;
    public float moveSpeed;
    public int DNACost;
    public int dnaPerKill;
    public int fusionCost;
    public float spawnDelay;

    public bool unlocked {
        get {
            // The stored int defaults to 0, so a monster reads as locked until 1 is written, and
            // monsters sharing an id share the flag.
            return PlayerPrefs.GetInt("MonsterUnlocked_" + id, 0) == 1;
        } set {
            PlayerPrefs.SetInt("MonsterUnlocked_" + id, value ? 1 : 0);
        }
    }
    public bool hasBough {
        get {
            return PlayerPrefs.GetInt("MonsterBough_" + id, 0) == 1;
        } set {
            PlayerPrefs.SetInt("MonsterBough_" + id, value ? 1 : 0);
        }
    }
}
