using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Responsible for:
/// Player's health
/// Checking if we are still alive.
/// Responsible to send the OnFail() method to interested classes
/// </summary>
public class Player_Health : BMBSingleton<Player_Health>
{
    public float MPlayerHealth;
    public PatientsHealth ph;
    private bool _canBeHit = true;

    #region Methods
    #region OnCollision
    public void OnCollisionEnter(Collision hit)
    {
        // Contacts with the player itself or the floor never cost health.
        if (hit.gameObject.tag == "Player" || hit.gameObject.tag == "Floor")
            return;

        // Compares the squared speed, so the threshold is a relative speed of about 1.41. While
        // invulnerable, or within a second of the last costly crash, a crash costs nothing.
        if (hit.relativeVelocity.sqrMagnitude >= 2f && !PUInvulnerable.Invulnerable && _canBeHit)
        {
            _canBeHit = false;

            MPlayerHealth -= BMBSingleton<Win_Lose_Condition>.I.damage;
            // Impact cost grows with speed: a hit at 10 units per second takes 5 health on top of
            // the fixed damage.
            MPlayerHealth -= hit.relativeVelocity.magnitude / 2;

            BMBSingleton<ScoreSystem>.I.roundScore -= UnityEngine.Random.Range(500, 2500);

            GA.API.Design.NewEvent("Position of crash", transform.position);

            StartCoroutine(WaitForHealth());

            // Assigning ph here is what lets Update start checking patient health.
            ph = GetComponent<PatientsHealth>();
            ph.Health -= 5;

        }

        // The health bar refreshes on every contact, even weak ones that did no damage.
        BMBSingleton<P_HUD>.I.UpdateHealthBar();

        // The inGame check stops OnFail from firing again after the player has already failed.
        if (MPlayerHealth <= 0 && BMBSingleton<Player>.I.inGame)
        {
            OnFail();
        }
    }

    #endregion

    #region OnFail
    /// <summary>
    /// When the player's health goes to 0
    /// </summary>
    private void OnFail()
    {
        BMBSingleton<GameManager>.I.DisablePlayer();
        Debug.Log("You failed" + MPlayerHealth + " :  Patient Health" + ph.Health + " : " + BMBSingleton<PatientLauncher>.I.PatientsInLevel);
        BMBSingleton<GuiManager>.I.FadeInAShitTone(GuiBMB<P_YouLostScreen>.PT);
        BMBSingleton<GuiManager>.I.FadeOutAShitTone(GuiBMB<P_HUD>.PT);
        BMBSingleton<Analytics>.I.LevelFailed();
        // Setting inGame to false first means later collisions and Update checks skip OnFail.
        BMBSingleton<Player>.I.inGame = false;
        BMBSingleton<PatientLauncher>.I.PickedUpPatient = false;
    }
    #endregion

    #region Reset Health
    public void ResetHealth()
    {
        MPlayerHealth = 100;
    }
    #endregion

    private IEnumerator WaitForHealth()
    {
        yield return new WaitForSeconds(1);
        _canBeHit = true;
    }

    public void Update()
    {
        if (ph == null)
        {
            return;
        }

        // Losing the patient only fails the level while a patient is actually picked up.
        if (ph.Health <= 0 && BMBSingleton<PatientLauncher>.I.PickedUpPatient && BMBSingleton<Player>.I.inGame)
        {
            OnFail();
        }
    }
    #endregion
}
