/*
 * Tests the main menu: its saved settings, the interstitial ad, the daily bonus and its day
 * counting, page switching, scene loads and the service buttons. OpenMenu loads the Menu scene
 * with the daily bonus manager and the menu, gives seven days of bonus coins, then runs a tenth of
 * a second so start-up and any delayed work have happened.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    Menu menu;

    void OpenMenu()
    {
        Host.Load("Menu", () =>
        {
            Host.Add<DailyBonusManager>();
            menu = Host.Add<Menu>();
            menu.mpage.SetActive(false);
            menu.dailyCoins = new[] { 10, 20, 30, 40, 50, 60, 70 };
            // The store page sits under its own inactive canvas, so showing it needs the canvas
            // too, which is why the test checks activeInHierarchy.
            menu.storepage.transform.parent = new GameObject("StoreCanvas").transform;
            menu.storepage.transform.parent.gameObject.SetActive(false);
            Services();
        });
        Host.Run(0.1f);
    }

    [Fact]
    public void MainMenuOpens()
    {
        // With today's date already saved, the daily bonus popup stays closed and the main page
        // shows.
        PlayerPrefs.SetString("DailyBonusDate", Day(0));
        OpenMenu();
        // With no saved settings, the menu writes and applies quality 2 and full volume.
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentQualityLevel"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("CurrentSoundLevel"));
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.False(menu.setpage.activeSelf || menu.storepage.activeSelf || menu.loading.activeSelf);
        Assert.True(menu.mpage.activeSelf);
        Assert.Equal(709f, menu.cam.transform.position.x);
        Assert.Contains("Ad: interstitial Menu", Log);
    }

    [Fact]
    public void MainMenuKeepsSavedSettings()
    {
        PlayerPrefs.SetString("DailyBonusDate", Day(0));
        PlayerPrefs.SetInt("CurrentQualityLevel", 3);
        PlayerPrefs.SetFloat("CurrentSoundLevel", 0.5f);
        OpenMenu();
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Equal(0.5f, AudioListener.volume);
    }

    [Fact]
    public void MainMenuShowsNoInterstitialOnceNoAdsIsBought()
    {
        PlayerPrefs.SetInt("NoAds", 1);
        OpenMenu();
        Assert.DoesNotContain("interstitial", Log);
    }

    [Fact]
    public void DailyBonusIsPaidOnceADay()
    {
        OpenMenu();
        // With no saved date, the popup opens in place of the main page.
        Assert.True(DailyBonusManager.obj.dailyBonusPopup.activeSelf);
        Assert.False(menu.mpage.activeSelf);
        menu.ClaimButtonClick();
        // The first claim pays dailyCoins[0], 10.
        Assert.Equal(10, GameManager.GetAvailableCash());
        Assert.Contains("Android toast: 10 Cash Added Successfully", Log);
        Assert.False(DailyBonusManager.obj.dailyBonusPopup.activeSelf);
        Assert.True(menu.mpage.activeSelf);

        OpenMenu();
        // Reopening on the same day finds the bonus already claimed and goes straight to the main
        // page.
        Assert.False(DailyBonusManager.obj.dailyBonusON);
        Assert.True(menu.mpage.activeSelf);
    }

    [Theory]
    [InlineData(1, 6, 70)]
    [InlineData(2, 3, 10)]
    public void DailyBonusCountsConsecutiveDaysAndStartsAgainAfterAMissedOne(int daysAgo, int lastDay, int paid)
    {
        PlayerPrefs.SetString("DailyBonusDate", Day(daysAgo));
        PlayerPrefs.SetInt("DailyBonusDay", lastDay);
        OpenMenu();
        menu.ClaimButtonClick();
        Assert.Equal(paid, GameManager.GetAvailableCash());
    }

    [Fact]
    public void MenuPagesSwitchAndPlayLoadsCharSelection()
    {
        PlayerPrefs.SetString("DailyBonusDate", Day(0));
        OpenMenu();
        menu.StoreClick();
        Assert.True(menu.storepage.activeInHierarchy);
        Assert.False(menu.mpage.activeSelf);
        menu.OnHomeClick();
        Assert.True(menu.mpage.activeSelf);
        Assert.False(menu.storepage.activeSelf);
        menu.OnSettingsClick();
        Assert.True(menu.setpage.activeSelf);
        menu.OnPlayClick();
        Assert.True(menu.loading.activeSelf);
        // The load is delayed: the scene is still Menu after 0.06 s and is CharSelection by 0.12
        // s.
        Host.Run(0.06f);
        Assert.Equal("Menu", Scene);
        Host.Run(0.06f);
        Assert.Equal("CharSelection", Scene);
    }

    [Fact]
    public void MenuThemeLoadsItsScene()
    {
        OpenMenu();
        menu.CityThemeButton();
        Host.Run(Host.step);
        Assert.Equal("URGame", Scene);
    }

    [Fact]
    public void MenuServicesOpen()
    {
        OpenMenu();
        menu.Ach();
        menu.Ldb();
        menu.OnMoreGamesClick();
        menu.MenuFbShare();
        Assert.Contains("Games service: achievements UI", Log);
        Assert.Contains("Games service: leaderboard UI", Log);
        Assert.Contains("OpenURL market://more", Log);
        Assert.Contains("startActivity android.content.Intent action=android.content.Intent.ACTION_SEND, type=text/plain, package=com.facebook.katana", Log);
    }

    [Fact]
    public void NoAdsIsGrantedOnlyWhenPaid()
    {
        OpenMenu();
        var button = Host.Add<NewButtonActions>();
        // Unpaid, the NoAds purchase fails with a toast and the flag stays 0.
        button.ButtonActions("NoAds");
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
        Assert.Contains("Android toast: Purchase failed", Log);

        Store.paid = true;
        button.ButtonActions("NoAds");
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.Menu);
        Host.Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        // Splitting the log finds exactly one interstitial, the one from opening the menu; once
        // NoAds is set, the delayed status shows none.
        Assert.Equal(1, Log.Split("Ad: interstitial").Length - 1);
    }
}
