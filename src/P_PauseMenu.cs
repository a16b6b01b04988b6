using UnityEngine;

public class P_PauseMenu : GuiALRORIO<P_PauseMenu>
{
    public void Continue()
    {
        // Clears the paused flag, or Player.Update would pause again on the next frame.
        Player.I.paused = false;
        Player.I.UnPauseGame();
    }

    /// <summary>
    /// Resets the game, clears the paused flag and lets time run again. Without that, Player.Update
    /// would reopen the pause menu, or fade in the HUD, on the next frame. Stops the parking check,
    /// as GameManager.OnPark does, or the braking car could still park on the main menu.
    /// </summary>
    public void MainMenu()
    {
        Debug.Log("Heading to the main menu");
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_MainMenu.PT);
        GameManager.I.DisablePlayer();
        ParkingChecker.I.enabled = false;
        GameManager.I.GetGameReady();
        Player.I.paused = false;
        Player.I.inGame = false;
        Time.timeScale = 1;
    }
}
