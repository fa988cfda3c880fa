/// <summary>
/// Holds two float totals whose setters store the new value first and then tell listeners the old
/// value and the change. Assigning 120 to Cnt when it was 100 calls OnScoreChange(100, 20), and
/// Damages works the same way with OnDamagesChange. Nothing is raised when no listener is attached.
/// </summary>
public class ScoreManager : BMBSingleton<ScoreManager>
{
    public ScoreHandle OnScoreChange, OnDamagesChange;
    public delegate void ScoreHandle(float before, float added);
    private float _cnt, _damages;

    #region Properties
    public float Cnt
    {
        get { return _cnt; }
        set
        {
            float before = _cnt;
            float added = value - _cnt;
            _cnt = value;
            if (OnScoreChange != null)
                OnScoreChange(before, added);
        }
    }

    public float Damages
    {
        get { return _damages; }
        set
        {
            float before = _damages;
            float added = value - _damages;
            _damages = value;
            if (OnDamagesChange != null)
                OnDamagesChange(before, added);
        }
    } 
    #endregion
}
