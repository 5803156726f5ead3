using UnityEngine;

/// <summary>
/// Button script: OnClick opens URL.
/// </summary>
public class OpenURL : MonoBehaviour
{
    public string URL;

    public void OnClick()
    {
        if (!string.IsNullOrEmpty(URL))
            Application.OpenURL(URL);
    }
}
