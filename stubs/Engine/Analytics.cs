// Stand-in for UnityEngine.Analytics: custom events are printed and kept.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static readonly List<(string name, IDictionary<string, object> data)> Events = new List<(string, IDictionary<string, object>)>();

        /// <summary>
        /// Void here; Unity returns an AnalyticsResult.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Events.Add((customEventName, eventData));
            Console.WriteLine("Analytics: " + customEventName + " {" + string.Join(", ", eventData.Select(p => p.Key + ": " + p.Value)) + "}");
        }
    }
}
