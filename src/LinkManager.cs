/*
 * Gives a singleton a set of public click handlers, each opening one fixed web address through
 * Application.OpenURL; the handlers share no state and can be called in any order.
 */
using UnityEngine;

//Generic script that Opens up the URLS on the ClickLinks Game object
public class LinkManager 
	: ALRORIOSingleton<LinkManager>
{
    public void ClickedMoreGames()
    {
        // The utm_ query parameters tag the visit with the app's source, medium, campaign and
        // content for the site's analytics.
        Application.OpenURL("http://m.portal.example/?utm_source=app&utm_medium=mobile&utm_campaign=tank3d&utm_content=android");
    }

    public void Preloader()
    {
        Application.OpenURL("http://www.portal.example/?utm_source=tank-3d&utm_medium=splash&utm_content=tank-3d-splash&utm_campaign=sponsored-games");
    }

    public void ClickedLogo()
    {
        Application.OpenURL("http://www.studio.example/?utm_source=PARKIT_3D_AMBULANCE_GAME&utm_medium=CPC&utm_content=STUDIO_LOGO&utm_campaign=GAME");
    }

    public void ClickedFaceBook()
    {
        Application.OpenURL("https://facebook.com/ExampleStudio");
    }

    public void ClickedTwitter()
    {
        Application.OpenURL("https://twitter.com/ExampleStudio");
    }

    public void Y8()
    {
        Application.OpenURL("https://twitter.com/ExampleStudio");
    }
}
