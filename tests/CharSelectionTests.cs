/*
 * Builds the character-selection scene in code with the menu's services. It holds a
 * HorizontalScrollSnap with eight character buttons 200 units apart on its panel, a price per
 * character and hidden Buy and Select objects. The tests check buying with enough or too little
 * cash, selecting an owned character, the tutorial redirect, the free-cash, store and back
 * buttons, a video closed early and the paid unlock-everything product. Scene changes land on a
 * later frame, so each action that loads a scene is followed by one more step before Scene is
 * read.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CharSelectionTests : GameTest
{
    HorizontalScrollSnap snap;

    void Open(int startbutton)
    {
        Host.Load("CharSelection", () =>
        {
            Services();
            snap = Host.Add<HorizontalScrollSnap>();
            // startbutton counts from 1. Open(3) is expected to centre Char3, which is bttn[2].
            snap.startbutton = startbutton;
            // Index 0 prices Char1, which is free. Char3 at index 2 costs 500, the text the first
            // test expects.
            snap.charPrices = new[] { 0, 500, 500, 800, 800, 1000, 1000, 1500 };
            snap.bttn = Enumerable.Range(0, 8).Select(i =>
            {
                var button = Child(snap.panel.gameObject, "Char" + (i + 1)).AddComponent<Button>();
                button.transform.localPosition = new Vector3(200 * i, 0);
                return button;
            }).ToArray();
            snap.allBuyButtons = Objects("Buy", 8);
            snap.allAvailButtons = Objects("Select", 8);
            snap.storeObj.SetActive(false);
            snap.loading.SetActive(false);
        });
        // 0.1 s at the 0.02 s step is five frames, enough for Start and the first Updates to run
        // before any assertion.
        Host.Run(0.1f);
    }

    [Fact]
    public void CharacterSelectionBuysAndPicksTheCentredCharacter()
    {
        PlayerPrefs.SetInt("IsTutorialDone", 1);
        PlayerPrefs.SetInt("UltraRampAvailCash", 600);
        Open(3);
        Assert.Equal(1, PlayerPrefs.GetInt("CharUnlocked1"));
        Assert.Equal(0, PlayerPrefs.GetInt("CharUnlocked8"));
        Assert.Equal("Char3", snap.CentreButton);
        // Only the centred button is expected to be scaled up, to 1.28.
        Assert.Equal(1.28f, snap.bttn[2].transform.localScale.x);
        Assert.Equal("500", snap.charAvailText.text);
        Assert.True(snap.allBuyButtons[2].activeSelf);

        snap.ButtonActions("BuyChar3");
        Host.Run(Host.step);
        // The saved 600 minus Char3's price of 500 leaves 100, and the scene must not change on a
        // purchase.
        Assert.Equal(100, GameManager.GetAvailableCash());
        Assert.True(snap.allAvailButtons[2].activeSelf);
        Assert.False(snap.allBuyButtons[2].activeSelf);
        Assert.Equal("CharSelection", Scene);

        // A second press on a character already bought selects it instead. That saves SelectedChar
        // 3 and moves on to SelectRamp.
        snap.ButtonActions("BuyChar3");
        Host.Run(Host.step);
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedChar"));
        Assert.Equal("SelectRamp", Scene);
    }

    [Fact]
    public void CharacterSelectionWithTooLittleCashOpensTheStore()
    {
        PlayerPrefs.SetInt("UltraRampAvailCash", 400);
        Open(2);
        // 400 is below Char2's price of 500, so the store opens in place of the characters and
        // nothing is spent or unlocked. No frame is run because no scene loads.
        snap.ButtonActions("BuyChar2");
        Assert.True(snap.storeObj.activeSelf);
        Assert.False(snap.charactersObj.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("CharUnlocked2"));
        Assert.Equal(400, GameManager.GetAvailableCash());
    }

    [Fact]
    public void CharacterSelectionGoesToTheTutorialBeforeItIsDone()
    {
        // IsTutorialDone is never set here, so choosing the free Char1 is expected to lead to
        // TutorialScene rather than SelectRamp.
        Open(1);
        Assert.True(snap.allAvailButtons[0].activeSelf);
        snap.ButtonActions("BuyChar1");
        Host.Run(Host.step);
        Assert.Equal("TutorialScene", Scene);
    }

    [Fact]
    public void CharacterSelectionButtons()
    {
        Open(1);
        snap.ButtonActions("FreeCash");
        // Services sets rewardCoins to 250, so one rewarded video adds 250 to the empty balance.
        Assert.Equal(250, GameManager.GetAvailableCash());
        Assert.Contains("Android toast: 250 Cash Added Successfully", Log);
        snap.ButtonActions("Cash");
        Assert.True(snap.storeObj.activeSelf);
        snap.ButtonActions("UnlockAllChars");
        Assert.Contains("Store: product2 unpaid", Log);
        snap.ButtonActions("Back");
        Host.Run(Host.step);
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void RewardedVideoClosedEarlyGrantsNothing()
    {
        Open(1);
        // With watchedToEnd false, the video is expected to report that it was closed early, so no
        // cash is added.
        AdNetwork.watchedToEnd = false;
        snap.ButtonActions("FreeCash");
        Assert.Equal(0, GameManager.GetAvailableCash());
    }

    [Fact]
    public void PaidUnlockEverythingGrantsEveryProduct()
    {
        Open(1);
        Store.paid = true;
        // Product index 8, bought while Store.paid is true, is expected to unlock all eight
        // characters, remove ads, unlock all vehicles and set ten ramps.
        Purchaser.Instance.BuyProductID(8);
        Assert.True(Enumerable.Range(1, 8).All(i => PlayerPrefs.GetInt("CharUnlocked" + i) == 1));
        Assert.Equal(1, PlayerPrefs.GetInt("NoAds"));
        Assert.Equal(1, PlayerPrefs.GetInt("AllVehiclesUnlocked"));
        Assert.Equal(10, PlayerPrefs.GetInt("TotalRampsUnlocked"));
    }
}
