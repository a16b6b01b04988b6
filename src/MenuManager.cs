/*
 * On start, fades in the main menu, goes back and disables the player.
 */
using UnityEngine;

public class MenuManager
	: MonoBehaviour
{	
	public void Start()
	{
		GuiManager.I.FadeInAShitTone (P_MainMenu.PT);
		GuiManager.I.GoBack();

        GameManager.I.DisablePlayer();
	}
}
