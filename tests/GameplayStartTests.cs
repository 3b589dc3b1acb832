/*
 * Runs the GamePlay scene built by Level through its start-up paths and checks what the player
 * then sees: the chosen character and ramp, the temporary level that spawns C1 at once, the drive
 * panel that appears only with a vehicle ahead, unlocking that vehicle by sharing or paying, and
 * the tutorial run. Each test writes PlayerPrefs before Build, because start-up reads them, and
 * reads the outcome from the built objects and the prefs afterwards.
 */
using UnityEngine;
using Xunit;

public class GameplayStartTests : Level
{
    [Fact]
    public void GameplayStartPlacesTheSelectedCharacterAndRamp()
    {
        // Selections are 1-based: SelectedChar 2 and SelectedRamp 2 are checked at index 1 of the
        // character, player-control, ramp and ramp-control arrays.
        PlayerPrefs.SetInt("SelectedChar", 2);
        PlayerPrefs.SetInt("SelectedRamp", 2);
        PlayerPrefs.SetInt("TotalRampsUnlocked", 12);
        // Gravity is set to another value first, so the -9.81 check proves start-up writes it
        // rather than leaving the default.
        Physics.gravity = new Vector3(0, -40.81f, 0);
        Build();
        Assert.Equal(-9.81f, Physics.gravity.y);
        Assert.True(charInit.AllChars[1].activeSelf);
        // The character is placed at charPostoInst[0], which Level sets to (5, 0, 5), so its x
        // reads 5.
        Assert.Equal(5f, charInit.AllChars[1].transform.localPosition.x);
        Assert.True(charInit.allPlayerControls[1].activeSelf);
        Assert.True(charInit.Allramps[1].activeSelf && charInit.allRampControls[1].activeSelf);
        Assert.True(charInit.arrowObj.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("isnewchallengeshown"));

        // The isnewchallengeshown flag from the first build persists in PlayerPrefs, and with it
        // set the second build leaves the arrow hidden.
        Build();
        Assert.False(charInit.arrowObj.activeSelf);
    }

    [Fact]
    public void GameplayStartInTheTemporaryLevelSpawnsVehicleC1()
    {
        PlayerPrefs.SetInt("isPlayingTempLevel", 1);
        Build();
        var car = Object.FindObjectOfType<RCC_CarControllerV3>().gameObject;
        Assert.Equal("C1(Clone)", car.name);
        Assert.Equal(2358.38f, car.transform.position.y);
        Assert.Same(car.transform, RCC_Camera.obj.playerCar);
        Assert.True(starter.mobilecontrols.activeSelf && starter.carcamera.activeSelf);
        Assert.False(charInit.characterControls.activeSelf);
        Assert.False(charInit.playercanvas.activeSelf);
        // The player canvas stays hidden at start and is shown only after a delay, checked here
        // after half a second.
        Host.Run(0.5f);
        Assert.True(charInit.playercanvas.activeSelf);
    }

    [Fact]
    public void EnterAVehicleAheadSpawnsItAndFollowsIt()
    {
        Build();
        // The drive panel is the startButton's parent, the Lockset object Level builds; it is
        // shown because the display vehicle's body collider sits ahead of the unrotated character.
        Assert.True(charInit.startButton.transform.parent.gameObject.activeSelf);
        Assert.Equal("C2", PurchaseChecr.vname);
        var car = Drive();
        Assert.Equal("C2(Clone)", GameManager.SelectedVehicle);
        Assert.Equal(681f, car.transform.position.x);
        Assert.Same(car.transform, RCC_Camera.obj.playerCar);
        Assert.True(starter.mobilecontrols.activeSelf);
        Assert.False(player.GetComponent<CoverShooter.PlayerController>().charactercontrols.activeSelf);
        // Assert.False on a GameObject uses Unity's bool conversion, so this checks that the
        // display vehicle was destroyed once the drivable clone was spawned.
        Assert.False(GameObject.Find("DisplayC2"));
        Assert.True(car.transform.Find("All Audio Sources").gameObject.activeSelf);

        // GameManager.replay is static, so it is cleared right after this build to keep it from
        // reaching any later build.
        GameManager.replay = true;
        Build();
        GameManager.replay = false;
        Assert.Equal("C2(Clone)", Object.FindObjectOfType<RCC_CarControllerV3>().name);
        Assert.False(charInit.startButton.activeSelf);
    }

    [Fact]
    public void EnterAVehicleHidesTheDrivePanelWithNoVehicleAhead()
    {
        Build();
        // Turning the character 90 degrees takes the display vehicle out of its path, so after one
        // step no vehicle name is set and the panel is hidden.
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        Host.Run(Host.step);
        Assert.False(charInit.startButton.transform.parent.gameObject.activeSelf);
        Assert.Equal("", PurchaseChecr.vname);
    }

    [Fact]
    public void ShareToUnlockAVehicleShowsTheDriveButton()
    {
        BuildWithVehicleLocked();
        player.ShareFbPressUnlock();
        // Sharing starts the share intent and records SharedFB before any button changes.
        Assert.Contains("startActivity android.content.Intent action=android.content.Intent.ACTION_SEND, type=text/plain, package=com.facebook.katana", Log);
        Assert.Equal(1, PlayerPrefs.GetInt("SharedFB"));
        // The button swap is delayed: the share button is still up at 0.9 s and replaced by the
        // drive button by 1.1 s.
        Host.Run(0.9f);
        Assert.True(vehicleLock.sharebtn.activeSelf);
        Host.Run(0.2f);
        Assert.False(vehicleLock.sharebtn.activeSelf);
        Assert.True(vehicleLock.drivebutton.activeSelf);

        // SharedFB persists, so CheckLock in a fresh locked build shows the drive button at once.
        BuildWithVehicleLocked();
        Assert.False(vehicleLock.sharebtn.activeSelf);
        Assert.True(vehicleLock.drivebutton.activeSelf);
    }

    /// <summary>
    /// Forces the vehicle lock into its locked state after the build, then lets CheckLock decide
    /// from the saved prefs.
    /// </summary>
    void BuildWithVehicleLocked()
    {
        Build();
        vehicleLock.drivebutton.SetActive(false);
        vehicleLock.sharebtn.SetActive(true);
        vehicleLock.CheckLock();
    }

    [Fact]
    public void ShareToUnlockAVehicleOfflineDoesNothing()
    {
        BuildWithVehicleLocked();
        Application.internetReachability = NetworkReachability.NotReachable;
        player.ShareFbPressUnlock();
        Host.Run(1.1f);
        Assert.Contains("Check Your Internet", Log);
        Assert.DoesNotContain("startActivity", Log);
        Assert.False(PlayerPrefs.HasKey("SharedFB"));
        Assert.True(vehicleLock.sharebtn.activeSelf);
    }

    [Fact]
    public void PaidVehiclesUnlockOpensTheVehicleLock()
    {
        BuildWithVehicleLocked();
        Store.paid = true;
        lc.ButtonActions("Unlock");
        Assert.False(vehicleLock.sharebtn.activeSelf);
        Assert.True(vehicleLock.drivebutton.activeSelf);
    }

    [Fact]
    public void TutorialDrivesOffAndRecordsItselfDone()
    {
        // Setting IsTutorialDone makes Build skip its default seeding, so the ramp keys checked
        // below are the ones the tutorial writes itself.
        PlayerPrefs.SetInt("IsTutorialDone", 0);
        Build("TutorialScene");
        Assert.Equal("C2(Clone)", Drive().name);
        Assert.False(charInit.car1.activeSelf);
        Assert.True(charInit.controlsObj.activeSelf);
        Assert.False(TutorialManager.inst.hints.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("IsTutorialDone"));
        Assert.Equal(1, PlayerPrefs.GetInt("TotalRampsUnlocked"));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedRamp"));
        Assert.True(charInit.allAudios[0].activeSelf);
    }
}
