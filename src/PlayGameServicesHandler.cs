using UnityEngine;

/// <summary>
/// Reports to the games service through Social. Made in the menu and kept across scenes.
/// </summary>
public class PlayGameServicesHandler : MonoBehaviour
{
    public static PlayGameServicesHandler Instance;
    public string leaderboardId;
    public string[] achievementIds;

    void Awake()
    {
        if (Instance && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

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
