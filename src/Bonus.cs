/*
 * A pickup pulses in scale until a Laborant collects it. Collecting credits DNA or fusion along
 * with achievement progress and a collected counter, then flies the object to the collector. When
 * it arrives, the child particle system plays and is detached, and the bonus destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;

public class Bonus : MonoBehaviour
{
    public enum BonusType
    {
        DNA,
        FUSION
    }

    public BonusType type;
    public int count;
    LTDescr tween;
    ParticleSystem ps;
    public AudioClip collectSound;

    void Start()
    {
        // The ping-pong loop never ends on its own; OnDestroy cancels every tween on this object.
        tween = LeanTween.scale(gameObject, Vector3.one * 1.5f, 0.5f).setEase(LeanTweenType.linear).setLoopPingPong();
        ps = GetComponentInChildren<ParticleSystem>();
    }

    void Update ()
    {

    }

    public virtual void Collect(Laborant lab)
    {
        switch (type)
        {
            case BonusType.DNA:
                lab.AddDNA(count);
                AchievementsManager.AddProgress("Energy Collector", count);
                GameController.Instance.collectedDNA ++;
                break;

            case BonusType.FUSION:
                GameController.Instance.AddFusion(count);
                AchievementsManager.AddProgress("Resource Collector", count);
                GameController.Instance.collectedFusion ++;
                break;
        }

        SoundPlayer.Instance.Play(collectSound);
        // Turning off the collider during the one-second flight stops it from reporting further
        // contacts.
        GetComponent<BoxCollider2D>().enabled = false;
        LeanTween.move(gameObject, lab.transform.position, 1.0f).setEase(LeanTweenType.easeOutQuart).setOnComplete(() => 
        {
            ps.Play();
            // Detaching keeps the particle burst alive after the bonus is destroyed, and the
            // particles get their own delayed Destroy after startLifetime seconds.
            ps.transform.SetParent(null);
            Destroy(ps.gameObject, ps.startLifetime);
            Destroy(gameObject);
        });
        // The popup appears where collection began, because the move tween has only just started.
        NotifySpawner.Instance.Show(transform.position, "+" + count, Color.green);
    }

    void OnDestroy()
    {
        LeanTween.cancel(gameObject);
    }
}
