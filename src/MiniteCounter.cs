public class MiniteCounter : BMBSingleton<MiniteCounter>
{
    public float timer;
    public float analyticsTimer;
}
