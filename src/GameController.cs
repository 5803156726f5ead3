/*
 * Runs the match flow: a state machine moves from Find (the multiplayer search) or Wait (the level
 * banner) into Game, and the monster and laborant scripts poll that state to decide whether to
 * act. During play the public counters collect kills, losses, resources and time; End shows them,
 * records a best time and moves the saved level up or down. Fusion and the level index are stored
 * in PlayerPrefs, so they persist between runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour {
  public static GameController Instance;

  public GameState state;
  public bool gameStarted;
  public GameObject notify;
  public Laborant player;
  public int killedMonsters;
  public int lostMonsters;
  public int collectedDNA;
  public int collectedFusion;
  public float gameTime;

  public Text kMonsters;
  public Text lMonsters;
  public Text cDNA;
  public Text cFusion;
  public Text gTime;
  public Text levelText;
  public Text findText;
  public GameObject findPanel;

  public enum GameState {
    Find,
    Wait,
    Game
  }

  /// <summary>
  /// Static, so it keeps its value across scene loads; Start reads it to choose between the search
  /// sequence and the single-player Wait state.
  /// </summary>
  public static bool multiplayer = false;

  public int currentFusion {
    get { return Laboratory.currentFusion; }
    set { Laboratory.currentFusion = value; }
  }

  public int maxFusion {
    get { return Laboratory.maxFusion; }
  }

  /// <summary>
  /// Zero-based saved level. The setter floors negatives at 0, so losing on level 0 stays at 0; the
  /// banner text and best-time keys use the value plus one.
  /// </summary>
  public static int currentLevel {
    get { return PlayerPrefs.GetInt ("_CurrentLevel"); }
    set {
      int clvl = value;
      if (clvl < 0)
        clvl = 0;
      PlayerPrefs.SetInt ("_CurrentLevel", clvl);
    }
  }

  void Awake () {
    Instance = this;
  }

  /// <summary>
  /// Multiplayer intro: 3 seconds of a search message, 2 seconds showing the two names, then the
  /// Game state.
  /// </summary>
  IEnumerator ShowFindInfo () {
    findPanel.SetActive (true);
    findText.text = XLocalization.Get ("Find opponent. Please wait...");
    yield return new WaitForSeconds (3f);
    findText.text = string.Format ("{0}\nvs\n{1}", AppInfo.Instance.PlayerName, Multiplayer.Users.Instance.GetPlayer ());
    yield return new WaitForSeconds (2f);
    ChangeState (GameState.Game);
  }

  // Use this for initialization
  void Start () {
    if (multiplayer)
      StartCoroutine (ShowFindInfo ());
    else
      ChangeState (GameState.Wait);
    GameMenu.Instance.OnReplaySuccess += Retry;
  }

  // Update is called once per frame
  void Update () {
    // The notify object is visible only while waiting for the first click, and gameTime counts in
    // every state.
    notify.SetActive (state == GameState.Wait);
    gameTime += Time.deltaTime;
  }

  public void Play () {
    ChangeState (GameState.Game);
  }

  public void ChangeState (GameState _state) {
    state = _state;
    switch (state) {
      case GameState.Wait:
        findPanel.SetActive (false);
        ShowLevelText ();
        break;
      case GameState.Game:
        findPanel.SetActive (false);
        levelText.gameObject.SetActive (!multiplayer);
        gameStarted = false;
        break;
    }
  }

  private void ShowLevelText () {
    LeanTween.scale (notify, notify.GetComponent<RectTransform> ().localScale * 1.2f, 1f).setEase (LeanTweenType.linear).setLoopPingPong ();
    // Starting at zero scale and alpha lets the banner grow and fade in. The single ping-pong
    // plays it back out over another 2 seconds, and then the completion callback hides it.
    levelText.rectTransform.localScale = Vector3.zero;
    Color temp = levelText.color;
    temp.a = 0f;
    levelText.color = temp;

    levelText.text = XLocalization.Get ("Level") + " " + (currentLevel + 1).ToString ();
    LeanTween.alphaText (levelText.rectTransform, 1f, 2.0f).setEase (LeanTweenType.easeOutSine).setLoopPingPong (1);
    LeanTween.scale (levelText.rectTransform, Vector3.one, 2.0f).setEase (LeanTweenType.easeOutSine).setLoopPingPong (1).setOnComplete (() => {
      levelText.enabled = false;
    });
  }

  public void AddFusion (int count) {
    currentFusion += count;
    // Clamped to 0..maxFusion; with maxFusion 10, adding 5 to 8 stores 10.
    currentFusion = Mathf.Clamp (currentFusion, 0, maxFusion);
  }

  public void RemoveFusion (int count) {
    currentFusion -= count;
    currentFusion = Mathf.Clamp (currentFusion, 0, maxFusion);
  }

  public void ClearWorld () {
    var monsters = FindObjectsOfType<Monster> ();
    foreach (var m in monsters)
      Destroy (m.gameObject);

    var bs = FindObjectsOfType<Bonus> ();
    foreach (var b in bs)
      Destroy (b.gameObject);

    var ps = FindObjectsOfType<ParticleSystem> ();
    foreach (var p in ps)
      Destroy (p.gameObject);
  }

  public void Retry () {
    ClearWorld ();
    // Adding the maximum refills both stocks, because the add methods clamp at the maximum.
    player.AddDNA (player.maxDNA);
    player.AddSubstance (player.maxSubstance);
  }

  public void End (bool won) {
    ClearWorld ();
    GameMenu.Instance.OnEnd (won);
    kMonsters.text = killedMonsters.ToString ();
    lMonsters.text = lostMonsters.ToString ();
    cDNA.text = collectedDNA.ToString ();
    cFusion.text = collectedFusion.ToString ();
    TimeSpan time = TimeSpan.FromSeconds (gameTime);
    // Shows the minute and second components; for example, 125.4 seconds gives "02 : 05".
    gTime.text = time.Minutes.ToString ("00") + " : " + time.Seconds.ToString ("00");
    if (won) {
      AchievementsManager.AddProgress ("Dominator", 1);
      float currentBest = PlayerPrefs.GetFloat ("Level_GameTime_" + (currentLevel + 1).ToString ());
      // A stored 0 means there is no record yet, so the first win always saves its time and later
      // wins save only a faster one.
      if (currentBest == 0 || currentBest > gameTime)
        currentBest = gameTime;
      PlayerPrefs.SetFloat ("Level_GameTime_" + (currentLevel + 1).ToString (), currentBest);
    }
    // Runs after the best-time key is built, so the time is saved under the level just played.
    currentLevel += won ? 1 : -1;
  }
}
