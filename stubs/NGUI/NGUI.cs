// Stand-in for the NGUI package: widgets hold their values, nothing is drawn; TweenAlpha fades a
// UIPanel in unscaled time.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1;
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public float alpha = 1;
    public float fillAmount = 1;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UITweener : MonoBehaviour
{
    public float duration;
    protected float elapsed;

    /// <summary>
    /// Adds the tweener to the object, or restarts the one there.
    /// </summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tweener = go.GetComponent<T>();
        if (tweener == null)
            tweener = go.AddComponent<T>();
        tweener.duration = duration;
        tweener.elapsed = 0;
        tweener.enabled = true;
        return tweener;
    }
}

/// <summary>
/// Moves the UIPanel's alpha from 'from' to 'to' over the duration, then disables itself.
/// </summary>
public class TweenAlpha : UITweener
{
    public float from, to;

    void Update()
    {
        elapsed += Time.unscaledDeltaTime;
        float f = duration > 0 ? Math.Min(1, elapsed / duration) : 1;
        GetComponent<UIPanel>().alpha = from + (to - from) * f;
        if (f >= 1)
            enabled = false;
    }
}
