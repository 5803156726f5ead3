using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the screen-space overlay canvas; each text is a child of it, placed at the screen
/// point of the given world point.
/// </summary>
public class NotifySpawner : MonoBehaviour {
  public static NotifySpawner Instance;

  public int fontSize = 40;
  // How far the text rises, in pixels, while it fades over time seconds.
  public float rise = 80f;
  public float time = 1f;

  void Awake () {
    Instance = this;
  }

  public void Show (Vector3 worldPoint, string text, Color color) {
    var go = new GameObject ("Notify", typeof (RectTransform));
    go.transform.SetParent (transform, false);
    Vector3 p = Camera.main.WorldToScreenPoint (worldPoint);
    p.z = 0f;
    go.transform.position = p;
    var t = go.AddComponent<Text> ();
    t.text = text;
    t.color = color;
    t.fontSize = fontSize;
    LeanTween.move (go, p + Vector3.up * rise, time).setEase (LeanTweenType.easeOutSine);
    LeanTween.alphaText (t.rectTransform, 0f, time).setEase (LeanTweenType.linear).setOnComplete (() => {
      Destroy (go);
    });
  }
}
