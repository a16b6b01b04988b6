/*
 * Main menu button handlers. Each one fades out all panels and fades in its target panel.
 * StartGame, Options and Credits also push the main menu so that Back or GoBack can return to it.
 */
using UnityEngine;

public class P_MainMenu : GuiALRORIO<P_MainMenu>
{
	public void StartGame()
	{
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone( P_Levels.PT );
		GuiManager.I.PanelsToGoBackToLater(P_MainMenu.PT);
	}

	/// <summary>
	/// Tutorial pushes nothing, so GoBack from the tutorial only reaches entries that are already
	/// on the stack.
	/// </summary>
	public void Tutorial()
	{
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone( P_Tutorial.PT );
	}

	public void Options()
	{
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone( PSettings.PT );
		GuiManager.I.PanelsToGoBackToLater(P_MainMenu.PT);
	}

	public void Credits()
	{
		GuiManager.I.FadeOutAll();
		GuiManager.I.FadeInAShitTone( P_Credits.PT );
		GuiManager.I.PanelsToGoBackToLater(P_MainMenu.PT);
	}

	public void MoreGames()
	{
	}

	public void LeaderBoards()
	{
	}

	public void Jalrotia()
	{
	}

	public void AppleAppStore()
	{
	}

	public void GooglePlayStore()
	{
	}

	public void Back()
	{
		GuiManager.I.GoBack();
	}
}
