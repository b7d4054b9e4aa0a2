// Stand-in for Unity Analytics (not the service): events are recorded in memory, nothing is sent.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>The names of the events sent so far.</summary>
        public static readonly List<string> events = new List<string>();

        /// <summary>
        /// Keeps only the name and drops eventData. Unity sends the event and returns an
        /// AnalyticsResult; this stub sends nothing and returns void.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) { events.Add(customEventName); }
    }
}

namespace UnityEngine.Analytics.Experimental
{
    public enum AdvertisingNetwork { UnityAds }

    public static class AnalyticsEvent
    {
        private static void Record(string name) { Analytics.events.Add(name); }

        public static void LevelStart(int levelIndex, string levelName, IDictionary<string, object> eventData) { Record("level_start"); }

        public static void LevelUp(string name, IDictionary<string, object> eventData) { Record("level_up"); }

        public static void AdStart(bool rewarded, AdvertisingNetwork network, string placementId, IDictionary<string, object> eventData) { Record("ad_start"); }

        public static void AdOffer(bool rewarded, AdvertisingNetwork network, string placementId, IDictionary<string, object> eventData) { Record("ad_offer"); }

        public static void TutorialComplete(string tutorialId, IDictionary<string, object> eventData) { Record("tutorial_complete"); }

        public static void TutorialSkip(string tutorialId, IDictionary<string, object> eventData) { Record("tutorial_skip"); }
    }
}
