using UnityEngine;

public class LaborantAI : MonoBehaviour {
  [SerializeField]float spawnTimer;
  public float spawnDelay = 2f;
  public int awalableMonstersCount;
  Laborant lab;
  int currentLvl;

  void Awake () {
    lab = GetComponent<Laborant> ();
  }

  // Use this for initialization
  void Start () {
    // The timer starts full, so the first spawn happens on the first Game frame.
    spawnTimer = spawnDelay;
    currentLvl = GameController.currentLevel;
    // Level 0 is treated as 1, and the level is capped by both the monster list and the allowed
    // count.
    currentLvl = Mathf.Clamp (currentLvl, 1, MonsterManager.Instance.monsters.Length);
    currentLvl = Mathf.Clamp (currentLvl, 1, awalableMonstersCount);
    // Example: level 4 takes 0.1 s off the delay, so 2 becomes 1.9.
    spawnDelay -= 0.1f * currentLvl / 4f;
    // Integer division happens first. Example: 100 at level 3 gives 100 + 10·3 = 130. A base below
    // 10 gets no bonus.
    lab.maxSubstance += lab.maxSubstance / 10 * currentLvl;
    lab.currentSubstance = lab.maxSubstance;
  }

  // Update is called once per frame
  void Update () {
    if (GameController.Instance.state != GameController.GameState.Game)
      return;
    if (spawnTimer < spawnDelay)
      spawnTimer += Time.deltaTime;
    else
      SpawnMonster ();
  }

  void SpawnMonster () {
    // Walks down from a random index to the first affordable monster, down to index 0. With
    // nothing affordable, monster 0 is picked; the spawn goes ahead either way, and the DNA
    // charge clamps at 0.
    int mType = Random.Range (0, currentLvl);
    for (var i = mType; i >= 0; --i) {
      lab.currentMonster = MonsterManager.Instance.monsters[i];
      if (lab.currentDNA >= lab.currentMonster.DNACost)
        break;
    }
    spawnTimer = 0f;
    Vector3 pos = new Vector3 ();
    pos.x = Random.Range (-lab.spawnRect.x / 2f, lab.spawnRect.x / 2f);
    pos.y = Random.Range (-lab.spawnRect.y / 2f, lab.spawnRect.y / 2f);
    MonsterManager.Instance.SpawnMonster (lab.currentMonster, lab.spawnArea.transform.position + pos, lab.opponent, lab.self);
    lab.RemoveDNA (lab.currentMonster.DNACost);
  }
}
