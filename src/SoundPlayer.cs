/*
 * Keeps a single sound player across scene loads: a later copy destroys its own GameObject in
 * Awake. Clips play through one AudioSource, which is added if none is attached.
 */
using UnityEngine;

/// <summary>
/// Plays short sounds; kept across scenes like AppInfo.
/// </summary>
public class SoundPlayer : MonoBehaviour
{
    public static SoundPlayer Instance;

    AudioSource source;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
        source = GetComponent<AudioSource>();
        if (source == null)
            source = gameObject.AddComponent<AudioSource>();
    }

    public void Play(AudioClip clip)
    {
        if (clip != null)
            source.PlayOneShot(clip);
    }
}
