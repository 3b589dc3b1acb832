// Stand-in for Unity's Social interface to the games service, which PlayGameServicesHandler
// reports to: scores and achievements are kept in memory, and the two UI calls are printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        public static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            callback(true);
        }

        public static void ShowAchievementsUI() { Debug.Log("Games service: achievements UI"); }
        public static void ShowLeaderboardUI() { Debug.Log("Games service: leaderboard UI"); }
    }
}
