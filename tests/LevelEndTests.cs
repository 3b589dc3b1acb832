/*
 * Tests how a ramp ends in the GamePlay scene: finishing opens the level-clear page and its
 * payouts, failing opens the unlock offer and then the level-failed page, and the temporary level
 * sends either outcome to SelectRamp. BuildOnRamp sets the selected and unlocked ramp counts,
 * builds and drives off, keeping the car so tests can push it into the finish and fail triggers
 * with Host.Enter.
 */
using UnityEngine;
using Xunit;

public class LevelEndTests : Level
{
    GameObject car;

    void BuildOnRamp(int selected, int unlocked)
    {
        PlayerPrefs.SetInt("SelectedRamp", selected);
        PlayerPrefs.SetInt("TotalRampsUnlocked", unlocked);
        Build();
        car = Drive();
    }

    [Fact]
    public void FinishARampShowsTheLevelClearPanel()
    {
        BuildOnRamp(3, 3);
        Host.Enter(finish.gameObject, car);
        // Finishing leaves gravity at -40.81, not the -9.81 that start-up sets; the payout puts it
        // back, as a later test checks.
        Assert.Equal(-40.81f, Physics.gravity.y);
        Assert.Equal(1, PlayerPrefs.GetInt("IsCompleted"));
        // The page opens after timeToCallLcPage, one second: not yet at 0.9 s, open by 1.1 s.
        Host.Run(0.9f);
        Assert.False(lc.levelClearObj.activeSelf);
        Host.Run(0.2f);
        Assert.True(lc.levelClearObj.activeSelf);
        Assert.Equal("Cash : 300", lc.levelClearCashText.text);
        Assert.False(lc.allBgSounds[0].activeSelf);
        Assert.False(lc.controlsCanvas.activeSelf);
    }

    [Fact]
    public void FinishAndFailExcludeEachOtherAndFireOnce()
    {
        BuildOnRamp(1, 1);
        // After a fail the finish trigger is ignored, so IsCompleted stays 0.
        Host.Enter(fail.gameObject, car);
        Host.Enter(finish.gameObject, car);
        Assert.Equal(0, PlayerPrefs.GetInt("IsCompleted"));

        Build();
        car = Drive();
        Host.Enter(finish.gameObject, car);
        Host.Enter(fail.gameObject, car);
        Assert.Equal(0, PlayerPrefs.GetInt("IsFailed"));
        Host.Run(1.1f);
        lc.levelClearObj.SetActive(false);
        // A second finish after the page was closed must not open it again.
        Host.Enter(finish.gameObject, car);
        Host.Run(1.1f);
        Assert.False(lc.levelClearObj.activeSelf);
    }

    [Fact]
    public void FinishOrFailInTheTemporaryLevelGoesToSelectRamp()
    {
        PlayerPrefs.SetInt("isPlayingTempLevel", 1);
        foreach (var trigger in new[] { "finish", "fail" })
        {
            Build();
            car = Object.FindObjectOfType<RCC_CarControllerV3>().gameObject;
            Host.Enter(trigger == "finish" ? finish.gameObject : fail.gameObject, car);
            Host.Run(Host.step);
            Assert.Equal("SelectRamp", Scene);
            // Neither outcome flag is written in the temporary level; a sum of 0 checks both at
            // once.
            Assert.Equal(0, PlayerPrefs.GetInt("IsFailed") + PlayerPrefs.GetInt("IsCompleted"));
        }
    }

    [Fact]
    public void LevelClearPayoutPaysUnlocksAndReports()
    {
        BuildOnRamp(3, 3);
        // "levelClearNoThanks" takes the plain payout: clearing the newest ramp, 3 of 3, pays 300,
        // unlocks ramp 4, posts 300 to the leaderboard, grants ach0 but not ach1, and logs the
        // progression.
        lc.ButtonActions("levelClearNoThanks");
        Assert.Equal(300, GameManager.GetAvailableCash());
        Assert.Equal(4, PlayerPrefs.GetInt("TotalRampsUnlocked"));
        Assert.Equal(300, Social.scores["leaderboard"]);
        Assert.True(Social.achievements.ContainsKey("ach0"));
        Assert.False(Social.achievements.ContainsKey("ach1"));
        Assert.Contains("GameAnalytics progression Complete Ramp3", Log);
        Assert.Equal(-9.81f, Physics.gravity.y);
        Assert.True(lc.lcObj.activeSelf);
    }

    [Theory]
    [InlineData(2, 3, 3, 300)]
    [InlineData(10, 10, 10, 1000)]
    public void LevelClearPayoutUnlocksOnlyFromTheNewestRampUpToTen(int selected, int unlocked, int after, int paid)
    {
        BuildOnRamp(selected, unlocked);
        lc.ButtonActions("levelClearNoThanks");
        Assert.Equal(after, PlayerPrefs.GetInt("TotalRampsUnlocked"));
        Assert.Equal(paid, GameManager.GetAvailableCash());
        Assert.Equal(after == 10, Social.achievements.ContainsKey("ach7"));
    }

    [Theory]
    [InlineData(3, 900)]
    [InlineData(1, 500)]
    public void LevelClearTripleCashOnTheNewestRampAndFiveHundredOnAReplay(int selected, int paid)
    {
        BuildOnRamp(selected, 3);
        lc.ButtonActions("levelClearDoubleCash");
        Assert.Equal(paid, GameManager.GetAvailableCash());
        Assert.True(lc.lcObj.activeSelf);
    }

    [Fact]
    public void LevelClearPlayGoesToTheNewestRamp()
    {
        BuildOnRamp(2, 6);
        // Play moves on to the newest unlocked ramp, 6 here rather than the ramp just played, and
        // reloads GamePlay.
        lc.ButtonActions("Play");
        Host.Run(Host.step);
        Assert.Equal(6, PlayerPrefs.GetInt("SelectedRamp"));
        Assert.Equal("GamePlay", Scene);
        Assert.False(lc);
    }

    [Fact]
    public void LevelClearPlayOpensThePopupOfItsRampCount()
    {
        foreach (var unlocked in new[] { 3, 4, 7 })
        {
            BuildOnRamp(unlocked, unlocked);
            lc.ButtonActions("Play");
            Host.Run(Host.step);
            // Playing on with 3, 4 or 7 ramps unlocked opens a popup instead of loading: rate us,
            // double reward or unlock all vehicles, and the page stays alive.
            Assert.True((unlocked == 3 ? lc.rateUsObj : unlocked == 4 ? lc.doubleRewardObj : lc.unlockAllVehiclesObj).activeSelf);
            Assert.True(lc);
        }
        // Closing the unlock-all popup carries on with the load to ramp 7.
        lc.ButtonActions("CloseUnlockAlVehicles");
        Host.Run(Host.step);
        Assert.False(lc);
        Assert.Equal(7, PlayerPrefs.GetInt("SelectedRamp"));
    }

    [Fact]
    public void LevelClearRewardsPayThroughRewardedVideos()
    {
        BuildOnRamp(3, 4);
        // From 3 of 4 and no cash: DoubleCash pays 300, FreeCash adds 250, and LuckyDoubleRewaed
        // adds 300 more and reloads GamePlay.
        lc.ButtonActions("DoubleCash");
        Assert.Equal(300, GameManager.GetAvailableCash());
        lc.ButtonActions("FreeCash");
        Assert.Equal(550, GameManager.GetAvailableCash());
        lc.ButtonActions("LuckyDoubleRewaed");
        Assert.Equal(850, GameManager.GetAvailableCash());
        Assert.False(lc.doubleRewardObj.activeSelf);
        Host.Run(Host.step);
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void LevelClearButtonsOpenTheirPages()
    {
        BuildOnRamp(1, 1);
        lc.ButtonActions("Store");
        Assert.True(lc.storeObj.activeSelf);
        lc.ButtonActions("Rate");
        Assert.Contains("OpenURL market://rate", Log);
        lc.ButtonActions("Share");
        Assert.Contains("startActivity android.content.Intent action=android.content.Intent.ACTION_SEND", Log);
        lc.ButtonActions("UnlockEverything");
        // With the store unpaid, the purchase is only logged.
        Assert.Contains("Store: product8 unpaid", Log);
        lc.ButtonActions("ChangeRamp");
        Host.Run(Host.step);
        Assert.Equal("SelectRamp", Scene);
    }

    [Fact]
    public void FailARampShowsTheUnlockOffer()
    {
        BuildOnRamp(2, 2);
        Host.Enter(fail.gameObject, car);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFailed"));
        Assert.True(unlock.unlockObj.activeSelf);
        // The offer shows the next ramp's picture; selected ramp 2 makes ramp 3 next, which is
        // levelImages[2].
        Assert.True(unlock.levelImages[2].activeSelf);
        Assert.False(unlock.canvasObj.activeSelf);
    }

    [Fact]
    public void FailAtTheLastRampShowsNoNextPicture()
    {
        BuildOnRamp(10, 10);
        Host.Enter(fail.gameObject, car);
        Assert.True(unlock.unlockObj.activeSelf);
        // At ramp 10 there is no next ramp, so no picture is shown.
        Assert.DoesNotContain(unlock.levelImages, image => image.activeSelf);
    }

    [Fact]
    public void UnlockOfferClosesToTheLevelFailedScreen()
    {
        BuildOnRamp(2, 2);
        Host.Enter(fail.gameObject, car);
        unlock.Close();
        Assert.False(unlock.unlockObj.activeSelf);
        Assert.True(lf.lfObj.activeSelf);
        Assert.False(lf.controlsCanvas.activeSelf);
        Assert.Contains("GameAnalytics progression Fail Ramp2", Log);
    }

    [Fact]
    public void UnlockOfferUnlocksTheNextRampOnlyWhenPaid()
    {
        BuildOnRamp(2, 2);
        // Unpaid, Unlock changes nothing and the offer stays; once paid, it unlocks ramp 3,
        // selects it and reloads GamePlay.
        unlock.Unlock();
        Host.Run(Host.step);
        Assert.Equal(2, PlayerPrefs.GetInt("TotalRampsUnlocked"));
        Assert.True(unlock);

        Store.paid = true;
        unlock.Unlock();
        Host.Run(Host.step);
        Assert.Equal(3, PlayerPrefs.GetInt("TotalRampsUnlocked"));
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedRamp"));
        Assert.Equal("GamePlay", Scene);
        Assert.False(unlock);
    }
}
