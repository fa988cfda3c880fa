/*
 * Lets the options buttons set the global render quality level, and hands Back to
 * GuiManager.GoBack.
 */
using UnityEngine;

public class P_Options : GuiBMB<P_Options> {

    public void               Fast                    ()          
    {
        // The arguments are indices into the project's quality level list, which Unity orders from
        // lowest quality to highest.
        QualitySettings.SetQualityLevel(0);
    }
    public void               Medium                  ()          
    {
        QualitySettings.SetQualityLevel(3);
    }
    public void               Good                    ()          
    {
        QualitySettings.SetQualityLevel(5);
    }
    
    public void               Back                    ()           {  BMBSingleton<GuiManager>.I.GoBack();  }

}
