// Stands in for the Facebook SDK's analytics (Facebook.Unity.FB): logged app events and purchases are only recorded.
// Stand-in-only API: static List<string> LoggedEvents (event names in order; a purchase is "fb_mobile_purchase").
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static readonly List<string> LoggedEvents = new List<string>();

        static FB()
        {
            EngineHost.Resetting += LoggedEvents.Clear;
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            LoggedEvents.Add(logEvent);
        }

        public static void LogPurchase(float amount, string currency = null, Dictionary<string, object> parameters = null)
        {
            LoggedEvents.Add("fb_mobile_purchase");
        }
    }
}
