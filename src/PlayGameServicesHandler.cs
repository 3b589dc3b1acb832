using UnityEngine;

/// <summary>
/// Reports to the games service through Social. Made in the menu and kept across scenes.
/// </summary>
public class PlayGameServicesHandler : PersistentService<PlayGameServicesHandler>
{
    public string leaderboardId;
    public string[] achievementIds;

    public void ShowAcheivements()
    {
        Social.ShowAchievementsUI();
    }

    public void ShowLeaderBoard()
    {
        Social.ShowLeaderboardUI();
    }

    public void PushScoreToLeaderBoard(int score)
    {
        Social.ReportScore(score, leaderboardId, success => { });
    }

    public void UnlockAchievement(int index)
    {
        Social.ReportProgress(achievementIds[index], 100.0, success => { });
    }
}
