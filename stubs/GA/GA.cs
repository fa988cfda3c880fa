// Stand-in for the analytics service's client: design events are printed, not sent.
using System;
using UnityEngine;

public static class GA
{
    public static class API
    {
        public static class Design
        {
            public static void NewEvent(string eventName, float eventValue)
            {
                Console.WriteLine("GA event: " + eventName + " " + eventValue);
            }

            public static void NewEvent(string eventName, Vector3 trackPosition)
            {
                Console.WriteLine("GA event: " + eventName + " at " + trackPosition);
            }
        }
    }
}
