/*
 * Each handler opens one fixed external page with Application.OpenURL and then logs a named event
 * with a value of 1, so that clicks on that link can be counted.
 */
using UnityEngine;

public class LinkManager : BMBSingleton<LinkManager>
{
    public void ClickedMoreGames()
    {
        Application.OpenURL("http://play.google.com/store/apps/developer?id=Example+Studio+games");
        GA.API.Design.NewEvent("Clicked More Games", 1f);
    }

    public void Preloader()
    {
        // The query string marks the game and the preloader as the source of the visit, and
        // ClickedLogo sends the same marks except for the content value.
        Application.OpenURL("http://www.studio.example/?utm_source=PARKIT_3D_AMBULANCE_GAME&utm_medium=CPC&utm_content=PRELOADER&utm_campaign=GAME");
        GA.API.Design.NewEvent("Clicked PreLoader", 1f);
    }

    public void ClickedLogo()
    {
        Application.OpenURL("http://www.studio.example/?utm_source=PARKIT_3D_AMBULANCE_GAME&utm_medium=CPC&utm_content=STUDIO_LOGO&utm_campaign=GAME");
        GA.API.Design.NewEvent("Clicked Logo", 1f);
    }

    public void ClickedFaceBook()
    {
        Application.OpenURL("https://facebook.com/ExampleStudio");
        GA.API.Design.NewEvent("Clicked Facebook", 1f);
    }

    public void ClickedTwitter()
    {
        Application.OpenURL("https://twitter.com/ExampleStudio");
        GA.API.Design.NewEvent("Clicked Twitter", 1f);
    }

    public void Y8()
    {
        Application.OpenURL("https://twitter.com/ExampleStudio");
        GA.API.Design.NewEvent("Clicked Twitter", 1f);
    }
}
