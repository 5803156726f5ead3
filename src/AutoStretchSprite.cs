using UnityEngine;


/// <summary>
/// Scales the sprite so it covers the whole orthographic view, cropping whichever axis overflows, or,
/// without KeepAspectRatio, stretches it to fill the view exactly.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class AutoStretchSprite : MonoBehaviour
{
    public bool KeepAspectRatio = true;
	public bool ExecuteOnUpdate = true;

    // Use this for initialization
    void Start()
    {
        Resize(KeepAspectRatio);
    }

	/// <summary>
	/// This runs every physics step while ExecuteOnUpdate is set, so changes in resolution or
	/// camera size are followed.
	/// </summary>
	void FixedUpdate() 
	{
		if (ExecuteOnUpdate)
			Resize (KeepAspectRatio);
	}

    void Resize(bool keepAspect = false)
    {
        var spriteRenderer = GetComponent<SpriteRenderer>();

        transform.localScale = Vector3.one;
        var width = spriteRenderer.sprite.bounds.size.x;
        var height = spriteRenderer.sprite.bounds.size.y;

        // This needs an orthographic Camera.main. For example, size 5 on a 1920x1080 screen gives
        // a view of 10 high by about 17.78 wide.
        var worldScreenHeight = Camera.main.orthographicSize * 2.0f;

        var worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

        // The larger ratio is used so both axes are covered. A 10x10 sprite in that view gets a
        // scale of about 1.778.
        var scale = Mathf.Max(worldScreenWidth / width, worldScreenHeight / height);
        if (keepAspect)
            transform.localScale = Vector3.one * scale;
        else
            transform.localScale = new Vector3(worldScreenWidth / width, worldScreenHeight / height, 1);

    }

}
