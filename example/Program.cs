// Starts the game at its first scene, the main menu, in the stand-in host: claims the daily bonus,
// presses Play and runs until CharSelection is the active scene.
using System.Linq;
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
    // The services the menu makes and keeps across scenes, with the values its scene file holds.
    var ads = Host.Add<AdsManager>();
    ads.rewardCoins = 250;
    ads.levelCompleteAdDelay = 1;
    ads.moreGamesUrl = "market://search?q=pub:Example";
    ads.rateUrl = "market://details?id=com.example.game";
    // 0 no ads, 2 every character, 3 every vehicle, 8 everything, 9 the next ramp; the rest unused.
    string[] productIds = { "noads", "product1", "allcharacters", "allvehicles", "product4", "product5", "product6", "product7", "everything", "nextramp" };
    Host.Add<Purchaser>().products = productIds.Select(id => new ProductID { id = id, isConsumable = id == "nextramp" }).ToArray();
    var services = Host.Add<PlayGameServicesHandler>();
    services.leaderboardId = "leaderboard_cash";
    services.achievementIds = Enumerable.Range(0, 8).Select(i => "achievement_" + i).ToArray();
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
