// A small working tween library (LeanTween's API as the scripts call it): scale, move and fade tweens run each frame.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only three ease types exist here; LeanTween itself has many more.
/// </summary>
public enum LeanTweenType
{
    linear,
    easeOutQuart,
    easeOutSine
}

/// <summary>
/// Only the setters the scripts call exist here; LeanTween's LTDescr offers many more.
/// </summary>
public class LTDescr
{
    internal GameObject target;
    internal Action<float> apply;
    internal float duration;
    internal float elapsed;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal int legsLeft = 1; // legs still to run (there, back, ...); -1 for ever
    internal bool back;
    internal bool done;
    internal Action onComplete;
    internal bool ignoreTimeScale;

    public LTDescr setEase(LeanTweenType type)
    {
        ease = type;
        return this;
    }

    public LTDescr setLoopPingPong()
    {
        legsLeft = -1;
        return this;
    }

    public LTDescr setLoopPingPong(int n)
    {
        legsLeft = n > 0 ? 2 * n : -1;
        return this;
    }

    public LTDescr setIgnoreTimeScale(bool ignore)
    {
        ignoreTimeScale = ignore;
        return this;
    }

    public LTDescr setOnComplete(Action action)
    {
        onComplete = action;
        return this;
    }

    float Eased(float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeOutQuart:
                return 1f - Mathf.Pow(1f - t, 4f);
            case LeanTweenType.easeOutSine:
                return Mathf.Sin(t * Mathf.PI / 2f);
            default:
                return t;
        }
    }

    internal void Step(float dt)
    {
        if (target == null)
        {
            done = true;
            return;
        }
        elapsed += dt;
        while (elapsed >= duration)
        {
            if (legsLeft > 0)
            {
                legsLeft--;
            }
            if (legsLeft == 0)
            {
                apply(back ? 0f : 1f);
                done = true;
                if (onComplete != null)
                {
                    onComplete();
                }
                return;
            }
            elapsed = duration > 0f ? elapsed - duration : 0f;
            back = !back;
            if (duration <= 0f)
            {
                break;
            }
        }
        float t = duration > 0f ? elapsed / duration : 1f;
        apply(Eased(back ? 1f - t : t));
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static GameObject runner;

    class Runner : MonoBehaviour
    {
        void Update()
        {
            float dt = Time.deltaTime;
            foreach (LTDescr d in tweens.ToArray())
            {
                if (!d.done)
                {
                    d.Step(d.ignoreTimeScale ? Time.unscaledDeltaTime : dt);
                }
            }
            tweens.RemoveAll(d => d.done);
        }
    }

    /// <summary>
    /// maxTweens is ignored and the list grows without limit, whereas LeanTween sizes its tween
    /// pool by it.
    /// </summary>
    public static void init(int maxTweens)
    {
        EnsureRunner();
    }

    static void EnsureRunner()
    {
        if (runner == null)
        {
            tweens.Clear(); // tweens of an earlier world
            runner = new GameObject("~LeanTween");
            runner.AddComponent<Runner>();
            UnityEngine.Object.DontDestroyOnLoad(runner);
        }
    }

    static LTDescr Add(GameObject target, float seconds, Action<float> apply)
    {
        EnsureRunner();
        LTDescr d = new LTDescr();
        d.target = target;
        d.duration = seconds;
        d.apply = apply;
        tweens.Add(d);
        return d;
    }

    public static LTDescr scale(GameObject obj, Vector3 to, float seconds)
    {
        Transform t = obj.transform;
        Vector3 from = t.localScale;
        return Add(obj, seconds, e => t.localScale = from + (to - from) * e);
    }

    public static LTDescr scale(RectTransform rect, Vector3 to, float seconds)
    {
        return scale(rect.gameObject, to, seconds);
    }

    public static LTDescr move(GameObject obj, Vector3 to, float seconds)
    {
        Transform t = obj.transform;
        Vector3 from = t.position;
        return Add(obj, seconds, e => t.position = from + (to - from) * e);
    }

    public static LTDescr alpha(RectTransform rect, float to, float seconds)
    {
        return Fade(rect.gameObject, rect.GetComponent<Image>(), to, seconds);
    }

    public static LTDescr alphaText(RectTransform rect, float to, float seconds)
    {
        return Fade(rect.gameObject, rect.GetComponent<Text>(), to, seconds);
    }

    static LTDescr Fade(GameObject obj, Graphic g, float to, float seconds)
    {
        float from = g != null ? g.color.a : to;
        return Add(obj, seconds, e =>
        {
            if (g != null)
            {
                Color c = g.color;
                c.a = from + (to - from) * e;
                g.color = c;
            }
        });
    }

    public static void cancel(GameObject obj)
    {
        foreach (LTDescr d in tweens)
        {
            if (ReferenceEquals(d.target, obj))
            {
                d.done = true;
            }
        }
        tweens.RemoveAll(d => d.done);
    }
}
