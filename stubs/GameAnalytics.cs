// Stand-in for the GameAnalytics SDK: no events are sent anywhere; each design and progression
// event is printed.
namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName) { UnityEngine.Debug.Log("GameAnalytics design " + eventName); }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            UnityEngine.Debug.Log("GameAnalytics progression " + progressionStatus + " " + progression01);
        }
    }
}
