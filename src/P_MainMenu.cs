/// <summary>
/// Handles the main-menu buttons, where each navigation action asks the shared GuiManager to fade
/// this panel out, fade the chosen panel in, and pass the main menu to PanelsToGoBackToLater; Back
/// calls GoBack directly.
/// </summary>
public class P_MainMenu : GuiBMB<P_MainMenu> {

    public void               StartGame               ()           
    {
        BMBSingleton<GuiManager>.I.FadeOutAShitTone(GuiBMB<P_MainMenu>.PT);
        BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Levels>.PT);
        BMBSingleton<GuiManager>.I.PanelsToGoBackToLater(GuiBMB<P_MainMenu>.PT);
    }
    
    public void               Levels                  ()              {  }
    
    public void               Options                 ()           
    {
        BMBSingleton<GuiManager>.I.FadeOutAShitTone(GuiBMB<P_MainMenu>.PT);
        // This follows the same three-step switch as StartGame, but it targets the options panel.
        BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Options>.PT);
        BMBSingleton<GuiManager>.I.PanelsToGoBackToLater(GuiBMB<P_MainMenu>.PT);
    }
    
    public void               Credits                 ()          
    {
        // A design analytics event named "Checked Credits" with value 1 is sent before the panel
        // switch.
        GA.API.Design.NewEvent("Checked Credits", 1f);
        BMBSingleton<GuiManager>.I.FadeOutAShitTone(GuiBMB<P_MainMenu>.PT);
        BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_Credits>.PT);
        BMBSingleton<GuiManager>.I.PanelsToGoBackToLater(GuiBMB<P_MainMenu>.PT);
    }
    
    public void               MoreGames               ()              {  }
    
    public void               LeaderBoards            ()              {  }
    
    public void               Jalrotia               ()              {  }
    
    public void               AppleAppStore           ()              {  }
    
    public void               GooglePlayStore         ()              {  }

    public void               Back                    ()           {  BMBSingleton<GuiManager>.I.GoBack();  }

}
