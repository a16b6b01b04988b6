/*
 * Fades an NGUI UIPanel's alpha with TweenAlpha tweens. Each fade first disables the last tween
 * this component started, so the newest request drives the alpha, while SetAlpha jumps straight to
 * a value. The component survives scene loads and fetches its panel again after each load. The
 * static helpers fade many panels in or out at the default speed.
 */
using UnityEngine;

public class PanelTween : ALRORIO
{
    public const float TRANSITION_SPEED = .7f;
    UIPanel panel;
    TweenAlpha ta;


    /// <summary>
    /// Any alpha above zero counts as visible, including partway through a fade.
    /// </summary>
    public bool IsVisible { get { return panel.alpha > 0; } }

    float Alpha
    {
        get { return panel.alpha; }
        set { panel.alpha = value; }
    }

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(this);
        panel = GetComponent<UIPanel>();
        SetAlpha(0);
    }

    void OnLevelWasLoaded()
    {
        // Fetches the panel again after a scene load, since this object is kept across scenes.
        panel = GetComponent<UIPanel>();
    }

    public void SetAlpha(float alpha)
    {
        StopIfRunning();
        panel.alpha = alpha;
    }

    public void FadePanelToAlpha(float targetAlpha, float time = TRANSITION_SPEED)
    {
        StopIfRunning();

        ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        ta.from = Alpha;
        ta.to = targetAlpha;
    }

    public void FadePanelIn(float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        if (gameObject != null)
        {
            ta.from = Alpha;
        }
        ta.to = 1;
    }

    public void FadePanelOut(float time = TRANSITION_SPEED)
    {
 

        StopIfRunning();
        ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        ta.from = Alpha;
        ta.to = 0;
    }

    public void FadePanelOutIn()
    {
        // Starts from fully transparent so that the fade always runs from 0 to 1.
        SetAlpha(0);
        FadePanelIn(TRANSITION_SPEED);
    }

    void StopIfRunning()
    {
        // Only the most recent tween started by this component is stopped.
        if (ta != null)
        {
            ta.enabled = false;
        }
    }

    public static void FadeInAShitTonne(params PanelTween[] pts)
    {
        foreach (PanelTween pt in pts)
        {
            pt.FadePanelIn(TRANSITION_SPEED);
        }
    }

    public static void FadeOutAShitTonne(params PanelTween[] pts)
    {
        foreach (PanelTween pt in pts)
        {
            pt.FadePanelOut(TRANSITION_SPEED);
        }
    }
}
