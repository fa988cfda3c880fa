/*
 * Ten-second power-up that raises a static Invulnerable flag on Begin and lowers it on End.
 * Player_Health reads the flag and skips crash damage while it is set.
 */
using UnityEngine;

public class PUInvulnerable : PowerUp<PUInvulnerable>
{
    #region Public properties
    public static bool Invulnerable { get; private set; }
    #endregion

    #region Unity methods
    protected override void Awake()
    {
        base.Awake();
        Duration = 10000;
    }

    #endregion
    
    #region Overridden methods
    public override void Begin()
    {
        Invulnerable = true;
    }

    public override void End()
    {
        Invulnerable = false;
    }
    #endregion
}
