/*
 * Plays beeps at four positions while something on layers 11 or 12 sits near them, as a timed
 * power-up. SetBeepers must supply the positions before Begin, which shows the sprites and starts
 * one looping coroutine per beeper. Each frame, Update checks a sphere at every position, sets
 * that beeper's flag and delay, and empties or fills its sprite. The coroutines read the flag and
 * delay to decide whether to beep and how long to wait. End clears the flags, hides the sprites
 * and disables the component, which stops Update.
 */
using UnityEngine;
using System.Collections;

public class PUBeepers : PowerUp<PUBeepers>
{
    #region Private fields
    private const float RAY_DISTANCE = 2f;
    private const int NUM_BEEPERS = 4;
    private const float DIST_TO_BEEP_X = 0.3f;
    private const float SPHERE_RADIUS = .5f;
    private BC[] _bcs;
    private float[] _time;
    private bool[] _doUpdate;
    /// <summary>
    /// Bitmask of layers 11 and 12, so the overlap test counts only colliders on those layers.
    /// </summary>
    private const int MASK = 1 << 11 | 1 << 12;
    #endregion
    #region Serialize fields
    [SerializeField]
    private AudioClip _beep;
    /// <summary>
    /// In milliseconds like Duration, so the power-up timer runs for 50 seconds.
    /// </summary>
    private const int BEEPER_DURATION = 50000;
    #endregion

    private Transform[] _positions;

    [SerializeField] private UISprite[] _sprites;

    #region Unity methods
    protected override void Awake()
    {
        base.Awake();
        Duration = BEEPER_DURATION;
        _time = new float[NUM_BEEPERS];
        _doUpdate = new bool[NUM_BEEPERS];
        _bcs = new BC[NUM_BEEPERS];
    }
    #endregion

    /// <summary>
    /// Needs at least four transforms, because Update and the coroutines index this array by beeper
    /// number.
    /// </summary>
    public void SetBeepers(Transform[] positions)
    {
        _positions = positions;
    }

    #region Overridden methods
    public override void Begin()
    {
        enabled = true;
        for (int i = 0; i < NUM_BEEPERS; i++)
        {
            _sprites[i].alpha = 1;
            BCManager.Begin(ref _bcs[i], CR_RunBeepers(i), this, "Beepers " + i);
        }
    }
    #endregion
    private IEnumerator CR_RunBeepers(int i)
    {
        while (true)
        {
            Debug.Log("Tick: " + i + " " + _time[i]);
            if (_doUpdate[i])
            {
                AudioSource.PlayClipAtPoint(_beep, _positions[i].position);
            }
            // Once Update has seen something underneath, the delay is 0.25 + 0.25 = 0.5 s; before
            // that it is 0 + 0.25 = 0.25 s.
            yield return new WaitForSeconds(_time[i]+ 0.25f);
        }
    }

    public override void End()
    {
        base.End();
        for (int i = 0; i < NUM_BEEPERS; i++)
        {
            _doUpdate[i] = false;
            _sprites[i].alpha = 0;
        }
        enabled = false;
    }

    void Update()
    {
        for (int i = 0; i < NUM_BEEPERS; i++)
        {
            bool isUnderneath = Physics.OverlapSphere(_positions[i].position, SPHERE_RADIUS, MASK).Length > 0;
            if (isUnderneath)
            {
                _doUpdate[i] = true;
                _time[i] =  0.25f;
                _sprites[i].fillAmount = 0;
            }
            else
            {
                _doUpdate[i] = false;
                _sprites[i].fillAmount = 1;
            }
        }
    }
}
