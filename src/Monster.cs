/*
 * Moves one spawned monster across the field and resolves its contacts. After Setup links it to
 * both laborants, it walks forward and homes on the opponent's base once it enters that base's
 * spawn area. On arrival it drains substance, then turns around and walks home, where it refunds
 * its DNA cost and delivers its weight. Meeting an enemy monster starts a randomized fight that
 * can kill either side and award bonuses or DNA.
 */
using System;
using UnityEngine;

public class Monster : MonoBehaviour {
  int team;
  public MonsterInfo info;
  Laborant opponent;
  Laborant self;
  SpriteAnimator anim;
  public bool revert;
  public bool followToBase;
  Vector3 target;
  public ParticleSystem destroyParticles;
  public AudioClip destroySound;
  bool killed;

  void Awake () {}

  // Use this for initialization
  void Start () {}

  /// <summary>
  /// Must run before the first Update, which reads info and team; the trigger collider that detects
  /// contacts is added here.
  /// </summary>
  public void Setup (MonsterInfo info, Laborant _opponent, Laborant _self) {
    this.info = info;
    opponent = _opponent;
    self = _self;
    team = _self.team;
    anim = GetComponent<SpriteAnimator> ();
    anim.animations = new SpriteAnimator.Animation[1];
    anim.animations[0] = new SpriteAnimator.Animation ();
    anim.animations[0].name = "Walk";
    anim.animations[0].fps = 12;
    anim.animations[0].frames = new Sprite[info.anim.Length];
    for (int i = 0; i < info.anim.Length; i++)
      anim.animations[0].frames[i] = info.anim[i];
    anim.Play ("Walk");
    GetComponent<SpriteRenderer> ().flipX = team == 1;
    gameObject.AddComponent<BoxCollider2D> ();
    GetComponent<BoxCollider2D> ().isTrigger = true;
    GetComponent<SpriteRenderer> ().color = team == 0 ? Color.white : Color.grey;
  }

  // Update is called once per frame
  void Update () {
    if (GameController.Instance.state != GameController.GameState.Game)
      return;
    if (!followToBase) {
      Vector3 dir;
      if (revert)
        dir = team == 0 ? -transform.right : transform.right;
      else
        dir = team == 0 ? transform.right : -transform.right;
      // Re-aims one unit ahead every frame, so the monster keeps walking; while advancing, team 0
      // moves right and team 1 moves left.
      target = transform.localPosition + dir;
    }
    transform.localPosition = Vector3.MoveTowards (transform.localPosition, target, info.moveSpeed * Time.deltaTime);
  }

  void OnTriggerEnter2D (Collider2D col) {
    if (col.CompareTag ("Monster")) {
      var m = col.GetComponent<Monster> ();
      if (m != null)
        if (m.team != team)
          Fight (m);
    }
    if (col.CompareTag ("Base")) {
      if (col.transform == self.transform && revert) {
        Destroy (gameObject);
        self.AddDNA (info.DNACost);
        self.AddSubstance (info.weight);
      }
      if (col.transform == opponent.transform && !revert) {
        target = transform.localPosition + (team == 0 ? -transform.right : transform.right);
        followToBase = false;
        revert = true;
        GetComponent<SpriteRenderer> ().flipX = team == 0;
        // Integer half of the cost; for example, a cost of 5 gives the opponent 2 DNA.
        opponent.AddDNA (info.DNACost / 2);
        opponent.RemoveSubstance (info.weight);
        if (team == 0)
          AchievementsManager.AddProgress ("Stealer", info.weight);
      }

    }
    if (col.CompareTag ("Spawn")) {

      if (revert) {
        // Entering the spawn area in front of the destination base switches the monster to homing
        // on that base.
        if (col.GetComponent<BoxCollider2D> () == self.spawnArea) {
          followToBase = true;
          target = self.transform.localPosition;
        }
      } else {
        if (col.GetComponent<BoxCollider2D> () == opponent.spawnArea) {
          followToBase = true;
          target = opponent.transform.localPosition;
        }
      }
    }
  }

  public void Kill () {
    // Set before the deferred Destroy, so other fights in this frame skip this monster.
    killed = true;
    var ps = Instantiate (destroyParticles);
    ps.transform.position = transform.position;
    Destroy (ps.gameObject, ps.startLifetime);
    SoundPlayer.Instance.Play (destroySound);
    Destroy (gameObject);
  }

  void Fight (Monster opponent) {
    // Up to 10 rounds. Both monsters receive the trigger, so each side may run its own Fight; Destroy
    // is deferred, so a monster killed earlier in the step neither fights nor is fought.
    for (int i = 0; i < 10; i++) {
      if (opponent == null || killed || opponent.killed)
        break;
      // The roll ranges from 0 to type+1. A type 1 monster against a type 2 rolls 0, 1 or 2 and
      // wins only on 2, one chance in three. A lost roll ends the round with no effect.
      bool selfWin = UnityEngine.Random.Range (0, info.type + 2) >= opponent.info.type;
      if (selfWin) {
        bool kill = UnityEngine.Random.Range (0, info.type + 2) >= opponent.info.type;
        // currentLevel / 4 is integer division. Levels 0 to 3 give 0 and never force a kill, while
        // level 4 and above give at least 1, so a team 0 winner always kills.
        if (team == 0 && UnityEngine.Random.Range (0.7f, 1f) < (GameController.currentLevel) / 4)
          kill = true;
        if (kill) {
          opponent.Kill ();
          if (team == 0) {
            BonusSpawner.Instance.Spawn (opponent, this);
            AchievementsManager.AddProgress ("Killer", 1);
            GameController.Instance.killedMonsters++;

          } else {
            // A dearer killer gains the victim's cost; otherwise it gains the integer average, so
            // a cost-4 killer of a cost-6 monster gains 5.
            if (info.DNACost > opponent.info.DNACost)
              self.AddDNA (opponent.info.DNACost);
            else
              self.AddDNA ((info.DNACost + opponent.info.DNACost) / 2);
            GameController.Instance.lostMonsters++;
          }
          break;
        }
      }
    }
  }
}
