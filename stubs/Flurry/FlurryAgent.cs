// Stand-in for the Flurry analytics SDK's FlurryAgent (namespace Config); not the SDK.
// Nothing is sent anywhere: sessions and events are written to the log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Config
{
    public class FlurryAgent
    {
        private static readonly FlurryAgent s_instance = new FlurryAgent();

        private FlurryAgent() { }

        public static FlurryAgent Instance { get { return s_instance; } }

        public void onStartSession(string apiKey) { Debug.Log("Flurry: session started"); }

        public void onEndSession() { Debug.Log("Flurry: session ended"); }

        public void logEvent(string eventId) { Debug.Log("Flurry: event " + eventId); }

        public void logEvent(string eventId, Dictionary<string, string> parameters)
        {
            var text = parameters == null ? "" : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
            Debug.Log("Flurry: event " + eventId + " {" + text + "}");
        }
    }
}
