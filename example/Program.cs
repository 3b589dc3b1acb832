// Starts the game at its first scene, the main menu, in the stand-in host: claims the daily bonus,
// presses Play and runs until CharSelection is the active scene.
using UnityEngine;
using UnityEngine.SceneManagement;

Menu menu = null;
Host.Load("Menu", () =>
{
    var bonus = Host.Add<DailyBonusManager>();
    menu = Host.Add<Menu>();
    // The menu page waits hidden until the menu is shown.
    menu.mpage.SetActive(false);
    menu.dailyCoins = new[] { 100, 200, 300, 400, 500, 600, 1000 };
    var ads = Host.Add<AdsManager>();
    ads.rewardCoins = 250;
    Host.Add<PlayGameServicesHandler>();
});

Debug.Log("Menu shown: " + menu.mpage.activeSelf + ", daily bonus popup shown: " + DailyBonusManager.obj.dailyBonusPopup.activeSelf + " (day " + DailyBonusManager.obj.day + ")");
Host.Run(1);
if (DailyBonusManager.obj.dailyBonusON)
{
    menu.ClaimButtonClick();
}
Debug.Log("Cash: " + PlayerPrefs.GetInt("UltraRampAvailCash") + ", menu shown: " + menu.mpage.activeSelf);
menu.OnPlayClick();
for (int frames = 0; SceneManager.GetActiveScene().name != "CharSelection" && frames < 500; frames++)
{
    Host.Run(Host.step);
}
Debug.Log("Active scene: " + SceneManager.GetActiveScene().name);
