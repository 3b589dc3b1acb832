/*
 * Drives the level-clear flow. ShowLC opens the first clear panel, silencing background sounds and
 * showing the cash for the ramp. ShowFinalLc then pays that cash, advances and caps the
 * unlocked-ramp count, animates the final buttons in and reports progress. Most state lives in
 * PlayerPrefs: the UltraRampAvailCash balance, TotalRampsUnlocked (1-based, capped at 10) and
 * SelectedRamp. completeCash is indexed by a ramp number minus one. ButtonActions routes UI clicks
 * by string id, while LuckyReward, DoubleReward and LevelClearDoubleCash are public entry points
 * that add cash outside the click handler.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class NewLcManager : MonoBehaviour {

    public GameObject lcObj;
    public GameObject lcBg;
    public GameObject doubleCash;
    public GameObject freeCash;
    public GameObject storeBtn;
    public GameObject backBtn;
    public GameObject newVehiclesBtn;
    public GameObject unlockAllBtn;
    public GameObject PlayBtn;
    public GameObject shareBtn;
    public GameObject Rate;
    /// <summary>
    /// Assigned in Awake, so other scripts can reach this manager without holding a reference.
    /// </summary>
    public static NewLcManager inst;
    /// <summary>
    /// Subject and text handed to the Android share intent built in ButtonActions.
    /// </summary>
    private static string subject = "Impossible Tracks";
    private static string body = "https://play.google.com/store/apps/details?id=com.example.impossibletracks";

    public Text totalCash;
    public GameObject storeObj;
    public Text skillText;
    public Text damageText;
    public Text totalText;
    public GameObject[] allBgSounds;
    public GameObject completeSound;
    public GameObject controlsCanvas;
    /// <summary>
    /// Cash reward per ramp, indexed by ramp number minus one. Lookups use TotalRampsUnlocked,
    /// which can reach 10, so the array needs at least ten entries or the reads throw
    /// IndexOutOfRangeException. LevelClearDoubleCash rewrites entries in place.
    /// </summary>
    public int[] completeCash;
    public GameObject levelClearObj;
    public GameObject finalLcObj;
    public GameObject effetcsObj;
    public Text levelClearCashText;
    public GameObject rateUsObj;
    public GameObject doubleRewardObj;
    public GameObject unlockAllVehiclesObj;
    public bool tempForPopuPs;
    void Awake()
    {
        // Awake runs before any Start in the loaded scene, so other scripts can already use inst
        // from their own Start.
        inst = this;
    }

    // Use this for initialization
    void Start () {
        Debug.Log(1750);
        Debug.Log(1750 - 3500);
        tempForPopuPs = true;
    }
	
	// Update is called once per frame
	void Update () {
        // The saved balance is re-read every frame, so the label picks up any PlayerPrefs change
        // within a frame, whichever method made it.
        totalCash.text = PlayerPrefs.GetInt("UltraRampAvailCash").ToString();
    }

    /// <summary>
    /// Each ScaleFrom or MoveFrom call snaps the object to the given start value and tweens it back
    /// to its current pose, so elements grow or slide into their laid-out place. Delays step by 0.2
    /// s (0.3, 0.5 … 1.7, then 1.9 for both top buttons) to make a cascade. Bottom buttons rise
    /// from y -100 and the two top ones drop from y 1000.
    /// </summary>
    void LcAnims()
    {
        iTween.ScaleFrom(lcBg, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBounce, "delay", 0.3f));
        iTween.ScaleFrom(doubleCash, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBounce, "delay", 0.5f));
        iTween.ScaleFrom(freeCash, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBounce, "delay", 0.7f));

        iTween.MoveFrom(newVehiclesBtn, iTween.Hash("y", -100, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 0.9f));
        // The short scale tweens carry no delay, so each button is already growing while its slide
        // still waits.
        iTween.ScaleFrom(newVehiclesBtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));

        iTween.MoveFrom(unlockAllBtn, iTween.Hash("y", -100, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 1.1f));
        iTween.ScaleFrom(unlockAllBtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));

        iTween.MoveFrom(shareBtn, iTween.Hash("y", -100, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 1.3f));
        iTween.ScaleFrom(shareBtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));

        iTween.MoveFrom(Rate, iTween.Hash("y", -100, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 1.5f));
        iTween.ScaleFrom(Rate, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));

        iTween.MoveFrom(PlayBtn, iTween.Hash("y", -100, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 1.7f));
        iTween.ScaleFrom(PlayBtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));

        iTween.MoveFrom(storeBtn, iTween.Hash("y", 1000, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 1.9f));
        iTween.ScaleFrom(storeBtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));

        iTween.MoveFrom(backBtn, iTween.Hash("y", 1000, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "delay", 1.9f));
        iTween.ScaleFrom(backBtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));
    }

    /// <summary>
    /// Stops every background sound object, plays the completion sound and shows the first clear
    /// panel with the cash for TotalRampsUnlocked. That count must be at least 1, since 0 makes the
    /// index -1.
    /// </summary>
    public void ShowLC()
    {
        for (int i = 0; i < allBgSounds.Length; i++)
        {
            allBgSounds[i].gameObject.SetActive(false);
        }
        completeSound.gameObject.SetActive(true);
        controlsCanvas.gameObject.SetActive(false);
        levelClearObj.gameObject.SetActive(true);
        effetcsObj.gameObject.SetActive(true);
        levelClearCashText.text = "Cash : " + completeCash[PlayerPrefs.GetInt("TotalRampsUnlocked")-1].ToString();
        PlayerPrefs.SetInt("isPlayingTempLevel", 0);
    }

    public void CheckPopUps()
    {
        
    }

    /// <summary>
    /// Pays completeCash[TotalRampsUnlocked - 1] into the balance before the count is advanced, so
    /// the payout follows the unlocked count and not SelectedRamp. Example: SelectedRamp 3 with
    /// TotalRampsUnlocked 3 pays completeCash[2], then the count becomes 4. Replaying ramp 2 at
    /// that count pays the same entry and leaves the count at 3. Each call pays again.
    /// </summary>
    public void ShowFinalLc()
    {
        levelClearObj.gameObject.SetActive(false);
        effetcsObj.gameObject.SetActive(false);
        controlsCanvas.gameObject.SetActive(false);
        PlayerPrefs.SetInt("UltraRampAvailCash", (PlayerPrefs.GetInt("UltraRampAvailCash") + completeCash[PlayerPrefs.GetInt("TotalRampsUnlocked") - 1]));
        int temrandom = Random.Range(2, 5);
        if(PlayerPrefs.GetInt("TotalRampsUnlocked") == 1)
        {
            skillText.text = "200";
            damageText.text = "300";
        }

        // For later ramps the skill and damage figures come from the random pick. They are display
        // text only and feed into neither totalText nor the balance.
        if (PlayerPrefs.GetInt("TotalRampsUnlocked") > 1)
        {
            if (temrandom == 3)
            {
                skillText.text = "600";
                damageText.text = "400";
            }

            if (temrandom == 4)
            {
                skillText.text = "400";
                damageText.text = "600";
            }

            if (temrandom == 5)
            {
                skillText.text = "300";
                damageText.text = "700";
            }

            if (temrandom == 2)
            {
                skillText.text = "300";
                damageText.text = "700";
            }
        }
        

        // Read after the payout but before the count advances, so it shows the same amount that
        // was just added.
        totalText.text = completeCash[PlayerPrefs.GetInt("TotalRampsUnlocked") - 1].ToString();
       
        // The null check lets the clear screen work in scenes that have no AdsManager.
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay);
        }

        // Only clearing the highest unlocked ramp advances progress. The cap that follows keeps
        // the count at 10, so later completeCash lookups stay within ten entries.
        if (PlayerPrefs.GetInt("SelectedRamp") == PlayerPrefs.GetInt("TotalRampsUnlocked"))
        {
            PlayerPrefs.SetInt("TotalRampsUnlocked", PlayerPrefs.GetInt("TotalRampsUnlocked") + 1);
        }

        if (PlayerPrefs.GetInt("TotalRampsUnlocked") >= 10)
        {
            PlayerPrefs.SetInt("TotalRampsUnlocked", 10);
        }

        lcObj.gameObject.SetActive(true);
        LcAnims();
        // Submits the whole cash balance, not this level's payout, as the leaderboard score.
        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(PlayerPrefs.GetInt("UltraRampAvailCash"));
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "Ramp" + PlayerPrefs.GetInt("SelectedRamp"));
        CheckAch();
        // Physics.gravity is a global setting that survives scene loads, so it is set back to the
        // standard -9.81 on Y here.
        Physics.gravity = new Vector3(0, -9.81f, 0f);
    }

    /// <summary>
    /// Runs on every completion, so unlock calls repeat for achievements already earned. The count
    /// is capped at 10, so achievements 4 to 7 all unlock once every ramp is unlocked.
    /// </summary>
    void CheckAch()
    {
       
        // The thresholds see the count after ShowFinalLc advanced it. Clearing ramp 2 raises it to
        // 3, which passes > 2 and unlocks achievement 0. Clearing ramp 4 raises it to 5 for
        // achievement 1.
        if (PlayerPrefs.GetInt("TotalRampsUnlocked") > 2)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(0);
        }

        if (PlayerPrefs.GetInt("TotalRampsUnlocked") > 4)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(1);
        }

        if (PlayerPrefs.GetInt("TotalRampsUnlocked") > 6)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(2);
        }

        if (PlayerPrefs.GetInt("TotalRampsUnlocked") > 8)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(3);
        }

        if (PlayerPrefs.GetInt("TotalRampsUnlocked") >= 10)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(4);
        }

        if (PlayerPrefs.GetInt("TotalRampsUnlocked") >= 10)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(5);
        }

        if (PlayerPrefs.GetInt("TotalRampsUnlocked") >= 10)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(6);
        }

        if (PlayerPrefs.GetInt("TotalRampsUnlocked") >= 10)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(7);
        }
    }

    void OnTriggerEnter(Collider other)
    {
       
    }

    /// <summary>
    /// Each id is tested by its own if, so an unknown id does nothing and a single id runs at most
    /// one branch. Ids must match exactly, spelling and case included.
    /// </summary>
    public void ButtonActions(string clickedButton)
    {
        if (clickedButton == "levelClearDoubleCash")
        {
            // This only requests the video; nothing is paid inside this method.
            AdsManager.Instance.ShowRewardedVideo(RewardType.levelClearDoubleCash);
            GameAnalytics.NewDesignEvent("LC:LevelClearTripleCash");
        }

        if (clickedButton == "levelClearNoThanks")
        {
            // Declining the boosted reward goes straight to the final screen with the normal
            // payout.
            ShowFinalLc();
            GameAnalytics.NewDesignEvent("LC:LevelClearNoThanks");
        }

        if (clickedButton == "Back")
        {
            Application.LoadLevel("CharSelection");
            GameAnalytics.NewDesignEvent("LC:Back");
        }

        if(clickedButton == "ChangeVehicle")
        {
        }

        if (clickedButton == "Store")
        {
            storeObj.gameObject.SetActive(true);
            GameAnalytics.NewDesignEvent("LC:Store");
        }

        if (clickedButton == "FreeCash")
        {
            AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
            GameAnalytics.NewDesignEvent("LC:FreeCash");
        }

        if (clickedButton == "DoubleCash")
        {
            AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
            GameAnalytics.NewDesignEvent("LC:DoubleCash");
        }

        if (clickedButton == "Unlock")
        {
            Purchaser.Instance.BuyProductID(3);
            GameAnalytics.NewDesignEvent("LC:Unlock");
        }

        if (clickedButton == "UnlockEverything")
        {
            Purchaser.Instance.BuyProductID(8);
            GameAnalytics.NewDesignEvent("LC:UnlockEverything");
        }

        if (clickedButton == "Share")
        {
            // Builds an Android ACTION_SEND intent carrying plain-text subject and body. It is
            // started from the current Unity activity, so the system offers apps that can receive
            // it.
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
            GameAnalytics.NewDesignEvent("LC:ShareLC");
        }

        if (clickedButton == "Play")
        {
            // At counts 3, 4 and 7 a popup is shown instead of the level loading. The popup's
            // close buttons, RateGame and LuckyReward then set SelectedRamp and load GamePlay.
            // Because the count is saved, the same popup returns each time Play is pressed at that
            // count.
            if(PlayerPrefs.GetInt("TotalRampsUnlocked") == 3)
            {
                rateUsObj.gameObject.SetActive(true);
            }
            else if(PlayerPrefs.GetInt("TotalRampsUnlocked") == 4)
            {
                doubleRewardObj.gameObject.SetActive(true);
            }else if(PlayerPrefs.GetInt("TotalRampsUnlocked") == 7)
            {
                unlockAllVehiclesObj.gameObject.SetActive(true);
            }
            else
            {
                // Always starts the newest unlocked ramp, not the one just replayed.
                PlayerPrefs.SetInt("SelectedRamp", PlayerPrefs.GetInt("TotalRampsUnlocked"));
                Application.LoadLevel("GamePlay");
            }
            GameAnalytics.NewDesignEvent("LC:Play");
        }

        if (clickedButton == "ChangeRamp")
        {
            Application.LoadLevel("SelectRamp");
            GameAnalytics.NewDesignEvent("LC:ChangeRamp");
        }

        if (clickedButton == "RateGame")
        {
            rateUsObj.gameObject.SetActive(false);
            AdsManager.Instance.RateGame();
            GameAnalytics.NewDesignEvent("LC:RateGame");
            PlayerPrefs.SetInt("SelectedRamp", PlayerPrefs.GetInt("TotalRampsUnlocked"));
            Application.LoadLevel("GamePlay");
        }

        if (clickedButton == "RateNoThanks")
        {
            rateUsObj.gameObject.SetActive(false);
            GameAnalytics.NewDesignEvent("LC:RateNoThanks");
            PlayerPrefs.SetInt("SelectedRamp", PlayerPrefs.GetInt("TotalRampsUnlocked"));
            Application.LoadLevel("GamePlay");
        }

        // LuckyReward pays this reward and loads the next level when it is invoked.
        if (clickedButton == "LuckyDoubleRewaed")
        {
            AdsManager.Instance.ShowRewardedVideo(RewardType.LuckyReward);
        }

        if (clickedButton == "LuckyDoubleRewaedClose")
        {
            doubleRewardObj.gameObject.SetActive(false);
            GameAnalytics.NewDesignEvent("LC:LuckyDoubleRewaedClose");
            PlayerPrefs.SetInt("SelectedRamp", PlayerPrefs.GetInt("TotalRampsUnlocked"));
            Application.LoadLevel("GamePlay");
        }

        if (clickedButton == "UnlockAlVehicles")
        {
            GameAnalytics.NewDesignEvent("LC:UnlockAlVehiclesSpecial");
            Purchaser.Instance.BuyProductID(3);
        }

        if (clickedButton == "CloseUnlockAlVehicles")
        {
            GameAnalytics.NewDesignEvent("LC:CloseUnlockAlVehiclesSpecial");
            unlockAllVehiclesObj.gameObject.SetActive(false);
            PlayerPrefs.SetInt("SelectedRamp", PlayerPrefs.GetInt("TotalRampsUnlocked"));
            Application.LoadLevel("GamePlay");
        }

        if (clickedButton == "Rate")
        {
            GameAnalytics.NewDesignEvent("LC:Rate");
            AdsManager.Instance.RateGame();
        }
    }

    /// <summary>
    /// Pays the cash of the level just cleared, SelectedRamp - 1, since ShowFinalLc may have
    /// advanced the count. For example, after clearing ramp 3 it pays completeCash[2].
    /// </summary>
    public void LuckyReward()
    {
        doubleRewardObj.gameObject.SetActive(false);
        GameAnalytics.NewDesignEvent("LC:LuckyDoubleRewaed");
        PlayerPrefs.SetInt("UltraRampAvailCash", (PlayerPrefs.GetInt("UltraRampAvailCash") + completeCash[PlayerPrefs.GetInt("SelectedRamp") - 1]));
        AdsManager.Instance.ShowToast(completeCash[PlayerPrefs.GetInt("SelectedRamp") - 1] + " Cash Added Successfully");
        // SelectedRamp is moved to the newest ramp only after the payout, since the lines above
        // still read it as the cleared level.
        PlayerPrefs.SetInt("SelectedRamp", PlayerPrefs.GetInt("TotalRampsUnlocked"));
        Application.LoadLevel("GamePlay");
    }

    /// <summary>
    /// Adds one more copy of the cleared ramp's cash, indexed by SelectedRamp as LuckyReward is. It
    /// stays on the current screen and loads nothing.
    /// </summary>
    public void DoubleReward()
    {
        PlayerPrefs.SetInt("UltraRampAvailCash", (PlayerPrefs.GetInt("UltraRampAvailCash") + completeCash[PlayerPrefs.GetInt("SelectedRamp") - 1]));
        AdsManager.Instance.ShowToast(completeCash[PlayerPrefs.GetInt("SelectedRamp") - 1] + " Cash Added Successfully");
        AdsManager.Instance.ShowToast(completeCash[PlayerPrefs.GetInt("SelectedRamp") - 1] + " Cash Added Successfully");
    }

    /// <summary>
    /// Changes the completeCash entry in memory before ShowFinalLc reads it, so the boosted figure
    /// is what gets paid. On the newest ramp the entry is tripled, so 1000 becomes 3000. Otherwise
    /// the entry ShowFinalLc will pay is set to a flat 500. The change is not written to
    /// PlayerPrefs.
    /// </summary>
    public void LevelClearDoubleCash()
    {
        if (PlayerPrefs.GetInt("SelectedRamp") == PlayerPrefs.GetInt("TotalRampsUnlocked"))
        {
            completeCash[PlayerPrefs.GetInt("TotalRampsUnlocked") - 1] *= 3;
        }
        else
        {
            completeCash[PlayerPrefs.GetInt("TotalRampsUnlocked") - 1] = 500;
        }
        
        
        // The label and toast show the boosted amount before ShowFinalLc adds that same amount to
        // the balance.
        levelClearCashText.text = "Cash : " + completeCash[PlayerPrefs.GetInt("TotalRampsUnlocked") - 1].ToString();
        AdsManager.Instance.ShowToast(completeCash[PlayerPrefs.GetInt("TotalRampsUnlocked") - 1] + " Cash Added Successfully");
        ShowFinalLc();
    }
}
