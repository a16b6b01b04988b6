// A small working replacement for the NGUI tweens that the game uses. A tween moves its value from
// `from` to `to` over its duration on unscaled time, so a page fades in while the game is paused.
using UnityEngine;

public class UITweener : MonoBehaviour
{
    public float duration = 1;

    float _factor;

    /// <summary>Gets or adds the tween on the object and restarts it.</summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        var tween = go.GetComponent<T>();
        if (tween == null)
            tween = go.AddComponent<T>();
        tween.duration = duration;
        tween._factor = 0;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        _factor = duration > 0 ? Mathf.Clamp01(_factor + Time.unscaledDeltaTime / duration) : 1;
        OnUpdate(_factor);
        if (_factor >= 1)
            enabled = false;
    }

    protected virtual void OnUpdate(float factor) { }
}

/// <summary>Fades the object's panel, or else its widget.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;

    protected override void OnUpdate(float factor)
    {
        var value = from + (to - from) * factor;
        var panel = GetComponent<UIPanel>();
        if (panel != null)
            panel.alpha = value;
        else
            GetComponent<UIWidget>().alpha = value;
    }
}

public class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;

    /// <summary>Moves the widget's colour to color over duration.</summary>
    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        var tween = Begin<TweenColor>(go, duration);
        tween.from = go.GetComponent<UIWidget>().color;
        tween.to = color;
        return tween;
    }

    protected override void OnUpdate(float factor) { GetComponent<UIWidget>().color = Color.Lerp(from, to, factor); }
}

public class TweenScale : UITweener { }
