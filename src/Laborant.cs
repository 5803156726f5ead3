/*
 * Holds one side's resources: substance, which ends the match when it reaches zero, and DNA, which
 * is spent on spawning monsters. Monsters and the control scripts change these through the clamped
 * add and remove methods, and team decides which outcome a defeat reports.
 */
using UnityEngine;
using UnityEngine.UI;

public class Laborant : MonoBehaviour {
  public int maxSubstance;
  public int currentSubstance;
  public int maxDNA;
  public int currentDNA;
  public int team;
  public MonsterInfo currentMonster;
  public BoxCollider2D spawnArea;
  public Laborant self;
  public Laborant opponent;
  public Vector3 spawnRect;
  public Image overlayIcon;

  void Start () {
    // Width and height of the spawn zone; the AI uses them to pick random offsets around the spawn
    // area's centre.
    spawnRect = new Vector3 (spawnArea.GetComponent<BoxCollider2D> ().size.x, spawnArea.GetComponent<BoxCollider2D> ().size.y, 0);
    currentSubstance = maxSubstance;
    currentMonster = MonsterManager.Instance.monsters[0];
    currentDNA = maxDNA;
    overlayIcon.enabled = false;
  }

  // Update is called once per frame
  void Update () {
    if (GameController.Instance.state != GameController.GameState.Game)
      return;
  }

  public void AddSubstance (int count) {
    currentSubstance += count;
    currentSubstance = Mathf.Clamp (currentSubstance, 0, maxSubstance);
  }

  public void RemoveSubstance (int count) {
    // Deducts only while stock remains, so Defeat fires once, when the value first reaches 0. The
    // hit flash below plays on every call.
    if (currentSubstance > 0) {
      currentSubstance -= count;
      currentSubstance = Mathf.Clamp (currentSubstance, 0, maxSubstance);
      if (currentSubstance <= 0)
        Defeat ();
    }

    overlayIcon.enabled = true;
    LeanTween.scale (overlayIcon.gameObject, Vector3.one * 1.5f, 0.3f).setEase (LeanTweenType.linear).setOnComplete (() => {
      overlayIcon.transform.localScale = Vector3.one;
    });

    LeanTween.alpha (overlayIcon.GetComponent<RectTransform> (), 0, 0.3f).setEase (LeanTweenType.linear).setOnComplete (() => {
      // Restores full opacity so the next hit flash starts visible.
      overlayIcon.color = Color.red;
      overlayIcon.enabled = false;
    });
  }

  public void AddDNA (int count) {
    currentDNA += count;
    currentDNA = Mathf.Clamp (currentDNA, 0, maxDNA);
  }

  public void RemoveDNA (int count) {
    currentDNA -= count;
    currentDNA = Mathf.Clamp (currentDNA, 0, maxDNA);
  }

  void Defeat () {
    // The match counts as won when the team 1 side runs out.
    GameController.Instance.End (team == 1);
  }
}
