using System;
using UnityEngine;

/// <summary>
/// Loops the named animation on the SpriteRenderer beside it, one frame every 1/fps seconds.
/// </summary>
public class SpriteAnimator : MonoBehaviour {
  [Serializable]
  public class Animation {
    public string name;
    public float fps;
    public Sprite[] frames;
  }

  public Animation[] animations;
  SpriteRenderer spriteRenderer;
  Animation current;
  int frame;
  float timer;

  public void Play (string name) {
    current = animations == null ? null : Array.Find (animations, a => a.name == name);
    frame = 0;
    timer = 0f;
    ShowFrame ();
  }

  // Update is called once per frame
  void Update () {
    if (current == null || current.fps <= 0f)
      return;
    timer += Time.deltaTime;
    while (timer >= 1f / current.fps) {
      timer -= 1f / current.fps;
      frame++;
    }
    ShowFrame ();
  }

  void ShowFrame () {
    if (current == null || current.frames == null || current.frames.Length == 0)
      return;
    frame %= current.frames.Length;
    ShowSprite (current.frames[frame]);
  }

  // Play can run before Awake, so the renderer is looked up on first use.
  protected virtual void ShowSprite (Sprite sprite) {
    if (spriteRenderer == null)
      spriteRenderer = GetComponent<SpriteRenderer> ();
    spriteRenderer.sprite = sprite;
  }
}
