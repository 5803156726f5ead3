/*
 * Turns left clicks into player actions. A click on bonuses collects them; otherwise a click on
 * this laborant's spawn area starts the match from Wait and spawns the selected monster if DNA
 * covers its cost.
 */
using UnityEngine;

public class LaborantUserControl : MonoBehaviour {
  Laborant lab;

  void Awake () {
    lab = GetComponent<Laborant> ();
  }

  // Use this for initialization
  void Start () {}

  // Update is called once per frame
  void Update () {
    // Mirrors the selector every frame, so the cost check and spawn below use the current choice.
    lab.currentMonster = MonsterSelector.Instance.currentMonster;
    if (Input.GetMouseButtonDown (0)) {
      var hitInfo = Physics2D.CircleCastAll (Camera.main.ScreenToWorldPoint (Input.mousePosition), 1f, Vector2.zero);

      if (hitInfo.Length > 0) {
        bool collected = false;
        foreach (var h in hitInfo) {
          if (h.collider.CompareTag ("Bonus")) {
            h.collider.GetComponent<Bonus> ().Collect (lab);
            collected = true;
          }
        }
        // A click that collected a bonus never spawns a monster.
        if (collected)
          return;
      }
      var hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
      if (hit.collider != null && hit.collider == lab.spawnArea) {
        // The starting click falls through to the checks below, so it can also spawn in the same
        // frame once the menu is in Play.
        if (GameController.Instance.state == GameController.GameState.Wait)
          GameController.Instance.Play ();

        if (GameController.Instance.state != GameController.GameState.Game || GameMenu.Instance.state != GameMenu.State.Play)
          return;
        // A cost equal to current DNA is allowed: 5 DNA buys a cost-5 monster and leaves 0.
        if (lab.currentDNA - lab.currentMonster.DNACost >= 0) 
        {
          MonsterManager.Instance.SpawnMonster (lab.currentMonster, Camera.main.ScreenToWorldPoint (Input.mousePosition), lab.opponent, lab.self);
          lab.RemoveDNA (lab.currentMonster.DNACost);
          NotifySpawner.Instance.Show (Camera.main.ScreenToWorldPoint (Input.mousePosition), "-" + lab.currentMonster.DNACost.ToString (), Color.red);
          AchievementsManager.AddProgress ("Constructor", 1);
        }
        else
          NotifySpawner.Instance.Show (Camera.main.ScreenToWorldPoint (Input.mousePosition), "x", Color.red);
      }
    }
  }
}
