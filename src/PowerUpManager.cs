/*
 * Setting RunPowerUps true starts a looping coroutine that only waits in two-second steps. Setting
 * it false stops that coroutine and calls ForceStop on every MonoBehaviour in the scene that
 * implements IPowerUp.
 */
using System.Collections;
using System.Linq;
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
            if (_runPowerUps)
            {
                // This guard stops a second assignment of true from starting a duplicate
                // coroutine.
                if (!BCManager.BcIsRunning(_bcRunPowerUps))
                {
                    BCManager.Begin(ref _bcRunPowerUps, CR_RunPowerUps(), this, "Run PowerUps");
                }
            }
            else
            {
                if (BCManager.BcIsRunning(_bcRunPowerUps))
                    _bcRunPowerUps.Stop(false);

                // Scans every MonoBehaviour in the scene, so the cost grows with the scene.
                foreach (IPowerUp pu in FindObjectsOfType<MonoBehaviour>().OfType<IPowerUp>())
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
