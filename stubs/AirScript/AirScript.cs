// Stand-in for the ad network's client: no ad is fetched or shown, the call is printed.
using System;

public static class AirScript
{
    public static void startAirSmartWallAd()
    {
        Console.WriteLine("Ad: smart wall ad would show");
    }
}
