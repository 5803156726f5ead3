/*
 * Drives the lab screen, where monsters are bought with fusion and picked for the match roster.
 * Fusion is kept in PlayerPrefs, and the roster is a static list that lasts for the session.
 * Buttons call SelectMonster, which rewires the buy and select buttons to act on the chosen
 * monster; Setup refreshes the bar, buttons and preview after each change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Laboratory : MonoBehaviour {
  public static Laboratory Instance;

  public static int maxFusion = 10;
  public int maxMonsters;
  public static List<MonsterInfo> monstersToPlay = new List<MonsterInfo> ();

  MonsterInfo selectedMonster;
  public MonsterLabButton[] buttons;
  public MonsterPreview preview;
  public Color selectedColor;
  public Color unselectColor;
  public Button buyButton;
  public Button selectButton;
  public AudioClip select, error, buy;
  public Image fusionBar;
  public bool debug;

  public static int currentFusion {
    get { return PlayerPrefs.GetInt ("Fusion"); }
    set { PlayerPrefs.SetInt ("Fusion", value); }
  }

  void Awake () {
    Instance = this;
  }

  // Use this for initialization
  void Start () {
    selectedMonster = MonsterManager.Instance.monsters[0];
    // Starts the roster with the first monster, so it is never empty.
    if (monstersToPlay.Count == 0)
      monstersToPlay.Add (selectedMonster);
    Setup ();
  }

  public void Setup () {
    if (debug)
      currentFusion = maxFusion;
    // Fill fraction of the bar; for example, 4 of 10 fusion gives 0.4.
    fusionBar.fillAmount = (float)currentFusion / maxFusion;
    buyButton.gameObject.SetActive (false);
    selectButton.gameObject.SetActive (selectedMonster.unlocked && selectedMonster.hasBough && !monstersToPlay.Exists (x => x.id == selectedMonster.id));
    preview.Setup (selectedMonster);
    UpdateButtons ();
  }

  public void UpdateButtons () {
    foreach (var b in buttons)
      b.Setup ();
  }

  public void AddFusion (int count) {
    currentFusion += count;
    currentFusion = Mathf.Clamp (currentFusion, 0, maxFusion);
  }

  public void AddMonster (MonsterInfo monster) {
    if (!monstersToPlay.Exists (x => x.id == monster.id)) {
      monstersToPlay.Add (monster);
      // Drops the oldest entries from the front: with maxMonsters 3, a fourth addition removes
      // index 0.
      if (monstersToPlay.Count > maxMonsters)
        monstersToPlay.RemoveRange (0, monstersToPlay.Count - maxMonsters);
      Setup ();
    }
  }

  public void SelectMonster (MonsterInfo info, MonsterLabButton button) {
    if (info.unlocked) {
      SoundPlayer.Instance.Play (select);
      selectedMonster = info;
      for (int i = 0; i < buttons.Length; i++)
        buttons[i].GetComponent<Image> ().color = buttons[i].monsterInfo == info ? selectedColor : unselectColor;
      preview.Setup (info);
      // Buy is offered only for unlocked, unbought monsters that the player can afford.
      buyButton.gameObject.SetActive (info.unlocked && !info.hasBough && !(currentFusion < selectedMonster.fusionCost));
      // Clearing first keeps a single listener, so repeated selections do not stack purchases.
      buyButton.onClick.RemoveAllListeners ();
      buyButton.onClick.AddListener (() => {
        BuyMonster ();
      });
      selectButton.gameObject.SetActive (info.unlocked && info.hasBough && !monstersToPlay.Contains (info));
      selectButton.onClick.RemoveAllListeners ();
      selectButton.onClick.AddListener (() => {
        AddMonster (info);
      });
    } else {
      SoundPlayer.Instance.Play (error);
    }
  }

  public void BuyMonster () {
    if (currentFusion >= selectedMonster.fusionCost) {
      currentFusion -= selectedMonster.fusionCost;
      selectedMonster.hasBough = true;
      SoundPlayer.Instance.Play (buy);
      fusionBar.fillAmount = (float)currentFusion / maxFusion;
      MonsterManager.Instance.UpdateInfo ();
      // Setup rereads the bought flag, so the select button appears for the new purchase.
      Setup ();
      buyButton.gameObject.SetActive (false);
      AchievementsManager.AddProgress ("Researcher", 1);
    } else
      SoundPlayer.Instance.Play (error);
  }
}
