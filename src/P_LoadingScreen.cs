/*
 * After a three-second scaled wait, Wait swaps all panels for the level table; the other method
 * opens an external web page.
 */
using UnityEngine;
using System.Collections;


public class P_LoadingScreen : GuiALRORIO<P_LoadingScreen>
{
    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(3.0f);
        GuiManager.I.FadeOutAll();
        GuiManager.I.FadeInAShitTone(P_Levels.PT); 
    }


    public void ClickedBratalin()
    {
        Application.OpenURL("http://www.bratalin.example/?utm_source=PARKIT_3D_SCHOOL_BUS_GAME&utm_medium=CPC&utm_content=BRATALIN_LOGO&utm_campaign=GAME");
    }

}
