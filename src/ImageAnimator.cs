using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The SpriteAnimator for a UI Image: loops the named animation on the Image beside it.
/// </summary>
public class ImageAnimator : MonoBehaviour {
  public SpriteAnimator.Animation[] animations;
  Image image;
  SpriteAnimator.Animation current;
  int frame;
  float timer;

  // Play can run before Awake, so the image is looked up on first use.
  Image TargetImage {
    get {
      if (image == null)
        image = GetComponent<Image> ();
      return image;
    }
  }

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
    TargetImage.sprite = current.frames[frame];
  }
}
