/*
 * Continue hides every panel and fades in the main menu.
 */
using UnityEngine;

public class P_Tutorial : GuiALRORIO<P_Tutorial>
{
    void Continue()
    {
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_MainMenu.PT);
    }
}
