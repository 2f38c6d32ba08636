// Stand-in for Unity's UnityEngine.Analytics.Analytics: the analytics service is a stand-in that keeps the events in memory
// and logs each one with Debug.Log; nothing is sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        static readonly List<KeyValuePair<string, Dictionary<string, object>>> s_events = new List<KeyValuePair<string, Dictionary<string, object>>>();

        /// <summary>The events recorded so far, oldest first.</summary>
        public static IReadOnlyList<KeyValuePair<string, Dictionary<string, object>>> RecordedEvents => s_events;

        public static AnalyticsResult CustomEvent(string customEventName)
        {
            return CustomEvent(customEventName, null);
        }

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var data = eventData != null ? new Dictionary<string, object>(eventData) : new Dictionary<string, object>();
            lock (s_events)
            {
                s_events.Add(new KeyValuePair<string, Dictionary<string, object>>(customEventName, data));
            }
            Debug.Log("Analytics event '" + customEventName + "'" +
                (data.Count > 0 ? " {" + string.Join(", ", data.Select(p => p.Key + ": " + p.Value)) + "}" : ""));
            return AnalyticsResult.Ok;
        }
    }
}
