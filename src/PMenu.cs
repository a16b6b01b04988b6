/*
 * Play hides every page, then fades in the HUD and settings pages.
 */
using UnityEngine;

public class PMenu 
	: GuiALRORIO<PMenu> 
{	
	void Play()
	{
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone
		(
			PHud.PT,
			PSettings.PT
		);
	}
}
