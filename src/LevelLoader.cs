/*
 * Loads a Unity scene asynchronously and mirrors load progress on a UI fill bar; other code calls
 * LoadLevel through the static Instance. In delayed mode, activation waits until the player
 * presses the mouse button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour {

    private AsyncOperation async;

    public Image loadingBar;

    public Text loadingText;

    public static LevelLoader Instance;

    private void Awake () {
        // Whichever LevelLoader wakes last becomes Instance.
        Instance = this;
    }

    public void LoadLevel(string sceneName, bool delayed = false) {
        StartCoroutine (LoadLevelAsync (sceneName, delayed));
    }

    IEnumerator LoadLevelAsync(string sceneName, bool delayed) {
        async = SceneManager.LoadSceneAsync(sceneName);
        while (!async.isDone) {
            yield return new WaitForEndOfFrame ();
            loadingBar.fillAmount = async.progress;
            if (delayed) {
                async.allowSceneActivation = false;
                // With activation disallowed, Unity's progress stops at 0.9, so this value means
                // loading has finished and only activation remains.
                if (async.progress >= 0.9f) {
                    loadingText.text = XLocalization.Get ("TouchToStart");
                    loadingBar.fillAmount = 1;
                    loadingBar.transform.parent.gameObject.SetActive (false);
                    if (Input.GetMouseButton (0)) {
                        async.allowSceneActivation = true;
                    }
                }
            }
        }
        yield return async;
    }
}
