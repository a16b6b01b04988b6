using UnityEngine;

public class MenuManager
	: MonoBehaviour
{	
	/// <summary>
	/// When the menu scene starts, this shows the main menu, returns from any open page and
	/// disables the player.
	/// </summary>
	public void Start()
	{
		ALRORIOSingleton <GuiManager>.I.FadeInAShitTone (P_MainMenu.PT);
		ALRORIOSingleton <GuiManager>.I.GoBack();

        ALRORIOSingleton<GameManager>.I.DisablePlayer();
	}
}
