// A small working replacement for the NGUI widgets that the game's pages use: panels with an alpha,
// labels and sprites with a colour, sliders and image buttons. Global namespace, as NGUI's own types are.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    float _alpha = 1;

    public float alpha { get { return _alpha; } set { _alpha = Mathf.Clamp01(value); } }
}

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UISprite : UIWidget
{
    public string spriteName;
    public float fillAmount = 1;
}

public class UISlider : MonoBehaviour
{
    float _value = 1;

    public int numberOfSteps;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>Clamped to 0..1; a change calls onChange.</summary>
    public float value
    {
        get { return _value; }
        set
        {
            var clamped = Mathf.Clamp01(value);
            if (clamped == _value)
                return;
            _value = clamped;
            EventDelegate.Execute(onChange);
        }
    }
}

/// <summary>A disabled button disables its collider, so it takes no clicks.</summary>
public class UIImageButton : MonoBehaviour
{
    public bool isEnabled
    {
        get { return collider != null && collider.enabled; }
        set
        {
            if (collider != null)
                collider.enabled = value;
        }
    }
}

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback _callback;

    public EventDelegate(Callback call) { _callback = call; }

    public void Execute() { _callback(); }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (var d in list.ToArray())
            d.Execute();
    }
}
