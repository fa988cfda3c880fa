using UnityEngine;

/// <summary>
/// Eventually we want this for all panels in our program
/// Makes it easier to switch between panels(for UI-prototyping)
/// Makes it easier to turn entire panel keyholes off per Level
/// Makes it easier change visuals if nessecary 
/// We don't have to remove scripts from an UI-object when we want to hide it and display another panel
/// </summary>
public class PanelTween : BMB
{
    private const float TRANSITION_SPEED = .7f;
    private UIPanel panel;
    private TweenAlpha ta;

    /// <summary>
    /// Any alpha above zero counts as visible, including mid-fade.
    /// </summary>
    public bool IsVisible { get { return panel.alpha > 0; } }
    private float Alpha
    {
        get { return panel.alpha; }
        set { panel.alpha = value; }
    }

    #region Unity methods
    protected override void Awake()
    {
        base.Awake();
        // The panel survives scene loads, so the UIPanel is looked up again after each load.
        DontDestroyOnLoad(this);
        panel = GetComponent<UIPanel>();
        SetAlpha(0);
    }

    /// <summary>
    /// On Level would get triggered when Restart,
    /// Fading itself out because the panel == null
    /// </summary>
    void OnLevelWasLoaded()
    {
        panel = GetComponent<UIPanel>();
    }
    #endregion

    #region Methods


    public void SetAlpha(float alpha)
    {
        // Stopping the tween first keeps a running fade from overwriting this alpha on its next
        // frame.
        StopIfRunning();
        panel.alpha = alpha;
    }

    /// <summary>
    /// Fades to 'targetAlpha' in 'time' amount of time
    /// </summary>
    /// <param name="targetAlpha"></param>
    /// <param name="time"></param>
    public void FadePanelToAlpha(float targetAlpha, float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        // Fades start from the current alpha, so interrupting a fade continues smoothly from where
        // it stopped.
        ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        ta.from = Alpha;
        ta.to = targetAlpha;
    }

    public void FadePanelIn(float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        if (gameObject == null)
        {
            Debug.LogError("We lost the Game Object");
        }
        ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        if (gameObject != null)	Debug.Log(gameObject.name);
        ta.from = Alpha;
        ta.to = 1;
    }

    public void FadePanelOut(float time = TRANSITION_SPEED)
    {
        StopIfRunning();
        ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        ta.from = Alpha;
        ta.to = 0;
    }

    /// <summary>
    /// Jumps to fully hidden, then fades in, so the fade always runs from 0 to 1.
    /// </summary>
    public void FadePanelOutIn()
    {
        SetAlpha(0);
        FadePanelIn(TRANSITION_SPEED);
    }

    private void StopIfRunning()
    {
        // Disabling the tweener freezes it; a new Begin call reuses and restarts it.
        if (ta != null)
            ta.enabled = false;
    } 
    #endregion

    #region Static methods
    /// <summary>
    /// Faeds a shit ton of panels in at the same time
    /// </summary>
    /// <param name="pts"></param>
    public static void FadeInAShitTonne(params PanelTween[] pts)
    {
        foreach (PanelTween panel in pts)
        {
            panel.FadePanelIn(TRANSITION_SPEED);
        }
    }

    public static void FadeOutAShitTonne(params PanelTween[] pts)
    {
        foreach (PanelTween panel in pts)
        {
            panel.FadePanelOut(TRANSITION_SPEED);
        }
    }
    #endregion
}
