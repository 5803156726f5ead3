using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour {
  public static GameMenu Instance;

  public State state = State.Play;
  public GameObject endPanel;
  public Text endTitle;

  // Raised by the replay button after the panel closes; GameController adds Retry.
  public event Action OnReplaySuccess;

  public enum State {
    Play,
    End
  }

  void Awake () {
    Instance = this;
  }

  // Use this for initialization
  void Start () {
    endPanel.SetActive (false);
  }

  /// <summary>
  /// Shows the end panel and pauses the level, so nothing moves or spawns behind it.
  /// </summary>
  public void OnEnd (bool won) {
    state = State.End;
    endTitle.text = XLocalization.Get (won ? "You win!" : "You lose!");
    endPanel.SetActive (true);
    AppInfo.Instance.Pause = true;
  }

  public void ReplayButton () {
    endPanel.SetActive (false);
    AppInfo.Instance.Pause = false;
    state = State.Play;
    if (OnReplaySuccess != null)
      OnReplaySuccess ();
  }

  public void MenuButton () {
    // The menu scene resumes time itself.
    SceneManager.LoadScene ("Menu");
  }
}
