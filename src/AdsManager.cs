/*
 * Queues interstitial ads behind a coroutine delay and plays rewarded videos through AdNetwork.
 * The reward is granted only from the video's completion callback. Each reward either adds
 * rewardCoins and confirms it with an Android toast built through Java interop, or calls a method
 * on another class's static inst.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Interstitials, rewarded videos, toasts and store pages. Made in the menu and kept across scenes;
/// a second copy destroys itself.
/// </summary>
public class AdsManager : PersistentService<AdsManager>
{
    public float levelCompleteAdDelay;
    /// <summary>
    /// The cash granted for RewardType.Coins, and the number the toast shows. With 250 the player
    /// gets 250 cash and reads "250 Cash Added Successfully".
    /// </summary>
    public int rewardCoins;
    public string moreGamesUrl;
    public string rateUrl;

    /// <summary>
    /// Returns at once, and the ad follows later from a coroutine on this component. Even a delay
    /// of 0 yields once, so the ad never shows within this call.
    /// </summary>
    public void SetStatusWithDelay(ReachedPage page, float delay = 0)
    {
        StartCoroutine(ShowInterstitial(page, delay));
    }

    IEnumerator ShowInterstitial(ReachedPage page, float delay)
    {
        yield return new WaitForSeconds(delay);
        // No ads bought while the delay runs stops this one too.
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            // The page's ToString text is the only thing passed to AdNetwork.
            AdNetwork.ShowInterstitial(page.ToString());
        }
    }

    /// <summary>
    /// The reward is granted only when the video was watched to the end.
    /// </summary>
    public void ShowRewardedVideo(RewardType type)
    {
        // The lambda captures type, so the reward matches the video that was asked for. A callback
        // reporting the video as not watched grants nothing.
        AdNetwork.ShowRewardedVideo(type.ToString(), watched =>
        {
            if (watched)
                Reward(type);
        });
    }

    void Reward(RewardType type)
    {
        // A RewardType with no case here grants nothing. Only Coins is handled in this class;
        // every other case hands off to the singleton that owns that reward.
        switch (type)
        {
            case RewardType.Coins:
                GameManager.AddCash(rewardCoins);
                ShowToast(rewardCoins + " Cash Added Successfully");
                break;
            case RewardType.levelClearDoubleCash:
                NewLcManager.inst.LevelClearDoubleCash();
                break;
            case RewardType.DoubleReward:
                NewLcManager.inst.DoubleReward();
                break;
            case RewardType.LuckyReward:
                NewLcManager.inst.LuckyReward();
                break;
            case RewardType.WatchToResume:
                newcheckpointmanager.inst.SavePlayer1();
                break;
            case RewardType.saveme6:
                SaveMe6.inst.SavePlayer1();
                break;
            case RewardType.saveme7:
                SaveMe7.inst.SavePlayer1();
                break;
            case RewardType.skipLevel6:
                SkipLevelManager.inst.SkipLevel6();
                break;
        }
    }

    public void ShowToast(string message)
    {
        // This calls Java through JNI. It fetches the current activity from UnityPlayer, because
        // Toast.makeText needs a Context.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");
        // The 0 is Android's Toast.LENGTH_SHORT.
        AndroidJavaObject toast = toastClass.CallStatic<AndroidJavaObject>("makeText", currentActivity, message, 0);
        toast.Call("show");
    }

    public void ShowMoreGames()
    {
        // Both store links come from inspector fields and are opened as given.
        Application.OpenURL(moreGamesUrl);
    }

    public void RateGame()
    {
        Application.OpenURL(rateUrl);
    }
}
