/// <summary>
/// damage is the fixed cost of a crash.
/// </summary>
public class Win_Lose_Condition : BMBSingleton<Win_Lose_Condition>
{
    public float damage;
}
