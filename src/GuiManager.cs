/*
 * Fades NGUI panels through their PanelTween and keeps a stack of panel groups.
 * PanelsToGoBackToLater pushes a group, and GoBack fades out every panel, then fades the newest
 * group back in and pops it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class GuiManager : ALRORIOSingleton<GuiManager>
{
	public List<List<PanelTween>> LastWindows = new List<List<PanelTween>>();

	public void GoBack()
	{		
		// With an empty stack, GoBack leaves every panel as it is.
		if(LastWindows.Count <= 0)
			return;
		
		FindObjectsOfType<PanelTween>().ToList().ForEach( x => x.FadePanelOut(PanelTween.TRANSITION_SPEED));

		LastWindows[LastWindows.Count - 1].ForEach(x => {
			// The count is logged before RemoveAt, so it is one more than the number of entries
			// left.
			Debug.Log("Dequeing to " + x.name + " with new index " + LastWindows.Count);
			x.FadePanelIn(PanelTween.TRANSITION_SPEED);});
		LastWindows.RemoveAt(LastWindows.Count - 1);
	}

	public void PanelsToGoBackToLater(params PanelTween[] panelTween)
	{
		LastWindows.Add(panelTween.ToList());
	}

	/// <summary>
	/// Only the given panels fade in; others keep their current state.
	/// </summary>
	public void FadeInAShitTone(params PanelTween[] panels)
    {
        panels.ToList().ForEach( x => x.FadePanelIn(PanelTween.TRANSITION_SPEED));
    }

    public void FadeOutAShitTone(params PanelTween[] panels)
    {
        panels.ToList().ForEach( x => x.FadePanelOut(PanelTween.TRANSITION_SPEED));
    }

    public void FadeOutAll()
    {
        FindObjectsOfType<PanelTween>().ToList().ForEach( x => x.FadePanelOut(PanelTween.TRANSITION_SPEED));
    }
}
