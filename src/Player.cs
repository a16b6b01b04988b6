/*
 * Escape toggles paused only while inGame. Each frame, Update calls PauseGame or UnPauseGame, and
 * both return early when the time scale already matches. As a result, panel fades run once per
 * change, and setting paused from other code takes effect on the next frame.
 */
using UnityEngine;

public class Player : ALRORIOSingleton<Player> 
{
    public bool inGame = false;
    public bool paused = false;

    void PauseGame()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_PauseMenu.PT);
        Time.timeScale = 0;
    }

    public void UnPauseGame()
    {
        // Any time scale other than 1, such as 0.5, is treated as paused: it brings back the HUD
        // and sets the scale to 1.
        if (Time.timeScale == 1)
        {
            return;
        }
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(PHud.PT);
        Time.timeScale = 1;
    }

    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape) && inGame)
        {
            paused = !paused;
        }
        if (paused)
        {
            PauseGame();
        } else
        {
            UnPauseGame();
        }
    }

    
}
