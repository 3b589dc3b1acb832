/*
 * Tests the stunt level-complete page in the URGame scene: its payout and counters, pausing, and
 * the buttons that lead to the shop, the store, other scenes or a rewarded reward. Open loads the
 * scene with a starter, a music object and the page, then runs one step so the page starts hidden.
 */
using UnityEngine;
using Xunit;

public class LevelCompleteTests : GameTest
{
    LevelComplete page;
    RVehicleStarter starter;
    GameObject music;

    void Open()
    {
        Host.Load("URGame", () =>
        {
            Services();
            starter = Host.Add<RVehicleStarter>();
            music = new GameObject("BGMusic");
            page = Host.Add<LevelComplete>();
            for (int i = 0; i < 3; i++)
                Child(page.nxtbtns, "Next" + i);
            page.pausePage.SetActive(false);
            page.shoppage.SetActive(false);
            // playercarsounds is static and is set here so that ShowLCPage has car sounds to mute.
            LevelComplete.playercarsounds = new GameObject("All Audio Sources");
        });
        Host.Run(Host.step);
    }

    [Fact]
    public void StuntLevelCompletePagePaysAndCounts()
    {
        Open();
        Assert.False(page.LCPage.activeSelf);
        Assert.Equal("URGame", Menu.loadedlevelname);
        page.ShowLCPage();
        Assert.True(page.LCPage.activeSelf);
        // The page pays 800 and shows that amount in both the bonus and the balance texts, as the
        // balance started at zero.
        Assert.Equal(800, GameManager.GetAvailableCash());
        Assert.Equal("800", page.bonuscash.text);
        Assert.Equal("800", page.availablecash.text);
        Assert.Equal(1, PlayerPrefs.GetInt("StuntUltraCOunt"));
        Assert.False(music.activeSelf || LevelComplete.playercarsounds.activeSelf || starter.mobilecontrols.activeSelf);

        page.OnNextClick();
        Host.Run(Host.step);
        // After the reload the page no longer exists; Unity's bool conversion is false for a
        // destroyed object.
        Assert.False(page);
        Assert.Equal("URGame", Scene);
    }

    [Fact]
    public void StuntLevelCompletePauseStopsTimeAndHomeOrRetryRestoreIt()
    {
        Open();
        page.OnPauseClick();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(page.pausePage.activeSelf);
        // A second pause press resumes, so pause toggles timeScale between 0 and 1.
        page.OnPauseClick();
        Assert.Equal(1f, Time.timeScale);

        page.OnPauseClick();
        // Retry and Home from the pause page must restore timeScale to 1, or the next scene would
        // start frozen.
        page.pauseRetry();
        Assert.Equal(1f, Time.timeScale);

        Open();
        page.OnPauseClick();
        page.OnHomeClick();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(page.pausePage.activeSelf);
        Host.Run(Host.step);
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void StuntLevelCompleteButtons()
    {
        Open();
        page.OnCashClick();
        Assert.True(page.shoppage.activeSelf);
        page.OnStoreClose();
        Assert.False(page.shoppage.activeSelf || page.storepage.activeSelf);
        page.ShowMoreGames();
        Assert.Contains("OpenURL market://more", Log);
        page.Onunlockallclick();
        Assert.Contains("Store: product3 unpaid", Log);
        page.Reward2X();
        // Regaining focus after the rewarded video completes it and disables the double reward
        // button.
        Host.Focus(true);
        Assert.False(page.doublereward.interactable);
        page.back();
        Host.Run(Host.step);
        Assert.Equal("SelectRamp", Scene);
    }
}
