public class P_Credits : GuiBMB<P_Credits>
{
    public void               Back                    ()           {  BMBSingleton<GuiManager>.I.GoBack();  }
}
