using System.Collections;
using UnityEngine;

public class PowerUpManager : BMBSingleton<PowerUpManager>
{
    private BC _bcRunPowerUps;
    #region Publics
    private bool _runPowerUps;
    public bool RunPowerUps
    {
        get { return _runPowerUps; }
        set
        {
            _runPowerUps = value;
            // Starts the coroutine only if it is not already running, so setting true twice does
            // not start a duplicate.
            if (_runPowerUps)
            {
                if (!BCManager.BcIsRunning(_bcRunPowerUps))
                {
                    BCManager.Begin(ref _bcRunPowerUps, CR_RunPowerUps(), this, "Run PowerUps");
                }
            }
            else
            {
                if (BCManager.BcIsRunning(_bcRunPowerUps))
                    _bcRunPowerUps.Stop(false);

                // Only finds components whose type is exactly PowerUp<MonoBehaviour>, not its
                // subclasses.
                foreach (PowerUp<MonoBehaviour> pu in FindObjectsOfType<PowerUp<MonoBehaviour>>())
                {
                    pu.ForceStop();
                }
            }
        }
    }
    #endregion

    private IEnumerator CR_RunPowerUps()
    {
        while (true)
        {
            yield return new WaitForSeconds(2f);
        }
    }
}
