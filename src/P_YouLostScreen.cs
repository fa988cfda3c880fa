public class P_YouLostScreen : GuiBMB<P_YouLostScreen>
{
    public void               Back                    ()           {  BMBSingleton<GuiManager>.I.GoBack();  }
}
