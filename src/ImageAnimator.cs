using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The SpriteAnimator for a UI Image: loops the named animation on the Image beside it.
/// </summary>
public class ImageAnimator : SpriteAnimator {
  Image image;

  // Play can run before Awake, so the image is looked up on first use.
  protected override void ShowSprite (Sprite sprite) {
    if (image == null)
      image = GetComponent<Image> ();
    image.sprite = sprite;
  }
}
