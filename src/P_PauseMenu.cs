using UnityEngine;

public class P_PauseMenu : GuiALRORIO<P_PauseMenu>
{
    public void Continue()
    {
        Player.I.UnPauseGame();
    }

    /// <summary>
    /// Resets the game and clears the paused flag. Without that, Player.Update would reopen the
    /// pause menu on the next frame.
    /// </summary>
    public void MainMenu()
    {
        Debug.Log("Heading to the main menu");
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(new PanelTween[] { P_MainMenu.PT });
        GameManager.I.DisablePlayer();
        GameManager.I.GetGameReady();
        Player.I.paused = false;
    }
}
