/*
 * Gives each GUI panel singleton a static PanelTween during Awake, reusing one on the object or
 * adding one to its UIPanel's object. It then sets the panel's alpha to 0, so every panel starts
 * hidden.
 */
using UnityEngine;

public class GuiALRORIO<T> : ALRORIOSingleton<T> where T : GuiALRORIO<T>
{
    public static PanelTween PT { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        PT = GetComponent<PanelTween>();
        if(PT == null)
        {
            var panel = GetComponent<UIPanel>();
            if(panel == null)
                Debug.LogError(name + " does not have a UIPanel!");

            PT = panel.gameObject.AddComponent<PanelTween>();
        }

        PT.SetAlpha(0f);
    }
}
