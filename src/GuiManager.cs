using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Fades panels in and out, and keeps the panels that GoBack returns to.
/// </summary>
public class GuiManager : BMBSingleton<GuiManager>
{
    private readonly Stack<PanelTween[]> _panelsToGoBackTo = new Stack<PanelTween[]>();

    #region Methods
    public void FadeInAShitTone(params PanelTween[] pts)
    {
        PanelTween.FadeInAShitTonne(pts);
    }

    public void FadeOutAShitTone(params PanelTween[] pts)
    {
        PanelTween.FadeOutAShitTonne(pts);
    }

    public void PanelsToGoBackToLater(params PanelTween[] pts)
    {
        _panelsToGoBackTo.Push(pts);
    }

    /// <summary>
    /// Hides every visible panel and shows the panels recorded last; with nothing recorded it
    /// does nothing.
    /// </summary>
    public void GoBack()
    {
        if (_panelsToGoBackTo.Count == 0)
            return;

        FadeOutAShitTone(FindObjectsOfType<PanelTween>().Where(p => p.IsVisible).ToArray());
        FadeInAShitTone(_panelsToGoBackTo.Pop());
    }
    #endregion
}
