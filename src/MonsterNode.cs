/*
 * Lists the ids whose monsters must be unlocked and bought to unlock this one.
 */
using UnityEngine;

[System.Serializable]
public class MonsterNode {
    public int id;
    public int[] parents;
}
