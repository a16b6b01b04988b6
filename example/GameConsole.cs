using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Takes the player's typed commands and prints the screen:
/// show | click OBJECT [FUNCTION] | dblclick OBJECT | slide OBJECT VALUE | key KEY | hold KEY | release KEY |
/// axis NAME VALUE | wait SECONDS | quit
/// </summary>
public class GameConsole
{
    readonly TextWriter _out;

    public GameConsole(TextWriter output)
    {
        _out = output;
    }

    /// <summary>Runs one command; false once the player quits.</summary>
    public bool Execute(string line)
    {
        var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        try
        {
            switch (words[0])
            {
                case "quit":
                    return false;
                case "show":
                    Show();
                    break;
                case "wait":
                    for (var frames = Math.Round(Number(words[1]) / Host.FrameTime); frames > 0; frames--)
                        Host.Frame();
                    break;
                case "click":
                case "dblclick":
                    Click(words[1], words[0] == "dblclick" ? "OnDoubleClick" : words.Length > 2 ? words[2] : "OnClick");
                    break;
                case "slide":
                    var slider = Find(words[1]);
                    if (slider != null)
                        InFrame(() => slider.GetComponent<UISlider>().value = Number(words[2]));
                    break;
                case "key":
                case "hold":
                case "release":
                    KeyCode key;
                    if (!Enum.TryParse(words[1], out key))
                        _out.WriteLine("Unknown key: " + words[1]);
                    else if (words[0] == "key")
                        InFrame(() => Host.Press(key));
                    else
                        Host.Hold(key, words[0] == "hold");
                    break;
                case "axis":
                    if (words[1] != "Horizontal" && words[1] != "Vertical")
                        _out.WriteLine("Unknown axis: " + words[1]);
                    else
                        Host.SetAxis(words[1], Number(words[2]));
                    break;
                default:
                    _out.WriteLine("Unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is NullReferenceException)
        {
            _out.WriteLine("Cannot do: " + line);
        }
        return true;
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    /// <summary>What the player does happens within a frame.</summary>
    static void InFrame(Action action)
    {
        action();
        Host.Frame();
    }

    GameObject Find(string name)
    {
        var go = GameObject.Find(name);
        if (go == null)
            _out.WriteLine("No object named " + name);
        return go;
    }

    /// <summary>What an NGUI button does; an object whose collider is disabled takes no click.</summary>
    void Click(string name, string function)
    {
        var go = Find(name);
        var collider = go == null ? null : go.GetComponent<Collider>();
        if (go != null && (collider == null || collider.enabled))
            InFrame(() => go.SendMessage(function));
    }

    /// <summary>Each visible page with its labels, sliders and sprites, then the car, the spot and the timer.</summary>
    void Show()
    {
        foreach (var panel in UnityEngine.Object.FindObjectsOfType<UIPanel>().Where(p => p.alpha > 0))
        {
            _out.WriteLine("[" + panel.name + "]");
            var rows = new List<KeyValuePair<string, string>>();
            Widgets(panel.transform, "", rows);
            foreach (var row in rows.GroupBy(r => r.Key))
                _out.WriteLine("  " + row.Key + ": " + string.Join(", ", row.Select(r => r.Value)));
        }
        _out.WriteLine("Car at " + Place(Player.I.transform) + ", speed " + Player.I.rigidbody.velocity.magnitude.ToString("0.0"));
        _out.WriteLine("Spot at " + Place(TargetSpot.I.transform));
        _out.WriteLine("Timer " + MiniteCounter.I.timer.ToString("0.0"));
    }

    /// <summary>
    /// A widget on the page, or one with children, has its own row, "path: value"; the widgets of a
    /// button or group without children join their parent's row as "name value".
    /// </summary>
    static void Widgets(Transform parent, string path, List<KeyValuePair<string, string>> rows)
    {
        foreach (Transform child in parent)
        {
            var value = Value(child);
            if (value != null)
                rows.Add(path == "" || child.childCount > 0
                    ? new KeyValuePair<string, string>(path + child.name, value)
                    : new KeyValuePair<string, string>(path.TrimEnd('/'), child.name + " " + value));
            Widgets(child, path + child.name + "/", rows);
        }
    }

    static string Value(Transform t)
    {
        var button = t.GetComponent<UIImageButton>();
        if (button != null && !button.isEnabled)
            return "(locked)";
        var label = t.GetComponent<UILabel>();
        if (label != null && label.enabled && label.text != "")
            return label.text;
        var slider = t.GetComponent<UISlider>();
        if (slider != null)
            return slider.value.ToString("0.00");
        var sprite = t.GetComponent<UISprite>();
        if (sprite != null && sprite.alpha > 0 && sprite.spriteName != null)
            return sprite.spriteName + (sprite.fillAmount < 1 ? " " + (sprite.fillAmount * 100).ToString("0") + "%" : "");
        return null;
    }

    static string Place(Transform t)
    {
        var heading = Mathf.Atan2(t.forward.x, t.forward.z) * Mathf.Rad2Deg;
        return t.position + " heading " + ((heading + 360) % 360).ToString("0");
    }
}
