/*
 * Tests the chances to continue after a fall on ramp 6: the checkpoint's save-me, the level-6 and
 * level-7 save-me zones, and the offer to skip level 6. BuildAndDrive selects ramp 6 of 6, builds
 * and drives off. Frozen treats a car with every rigidbody constraint set as one held by a
 * save-me.
 */
using UnityEngine;
using Xunit;

public class SaveMeTests : Level
{
    GameObject car;

    void BuildAndDrive()
    {
        PlayerPrefs.SetInt("SelectedRamp", 6);
        PlayerPrefs.SetInt("TotalRampsUnlocked", 6);
        Build();
        car = Drive();
    }

    static bool Frozen(GameObject car) { return car.GetComponent<Rigidbody>().constraints == RigidbodyConstraints.FreezeAll; }

    [Fact]
    public void CheckpointContinuePutsTheCarBackAtTheCheckpoint()
    {
        BuildAndDrive();
        Host.Enter(checkpoint.gameObject, car);
        // Entering the checkpoint twice counts it only once.
        Host.Enter(checkpoint.gameObject, car);
        Assert.Equal(1, newcheckpointmanager.totalCheckPointsCrossed);
        // With a checkpoint crossed, a fall freezes the car and offers save-me instead of failing
        // the level.
        Host.Enter(fail.gameObject, car);
        Assert.True(Frozen(car));
        Assert.True(checkpoint.savemeObj.activeSelf);
        Assert.False(starter.mobilecontrols.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("IsFailed"));
        Assert.False(unlock.unlockObj.activeSelf);

        starter.SavePlayer();
        Assert.False(Frozen(car));
        // SavePlayer puts the car back at the checkpoint, z 50, and restores the controls.
        Assert.Equal(50f, car.transform.position.z);
        Assert.True(starter.mobilecontrols.activeSelf);
        Assert.False(checkpoint.savemeObj.activeSelf);
    }

    [Fact]
    public void CheckpointCloseSaveMeFailsTheLevel()
    {
        BuildAndDrive();
        Host.Enter(checkpoint.gameObject, car);
        Host.Enter(fail.gameObject, car);
        // Declining the save-me falls back to the normal fail, with IsFailed set and the unlock
        // offer shown.
        starter.CloseSaveMe();
        Assert.False(checkpoint.savemeObj.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("IsFailed"));
        Assert.True(unlock.unlockObj.activeSelf);
    }

    [Fact]
    public void SaveMeZoneFreezesTheCarAndSavesIt()
    {
        BuildAndDrive();
        Host.Enter(saveMe6.gameObject, car);
        // The zone freezes the car after a short delay, still moving at 0.06 s and frozen by 0.12
        // s, and each fall adds one to countForFailLevel6.
        Host.Run(0.06f);
        Assert.False(Frozen(car));
        Host.Run(0.06f);
        Assert.True(Frozen(car));
        Assert.False(starter.mobilecontrols.activeSelf);
        Assert.True(saveMe6.savemeObj.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("countForFailLevel6"));

        saveMe6.SavePlayer();
        Assert.False(Frozen(car));
        // Saving moves the car to the zone's save point, z 100.
        Assert.Equal(100f, car.transform.position.z);
        Assert.True(starter.mobilecontrols.activeSelf);

        Host.Enter(saveMe6.gameObject, car);
        Host.Run(0.12f);
        // closesave unfreezes the car and hides the page.
        saveMe6.closesave();
        Assert.False(Frozen(car));
        Assert.False(saveMe6.savemeObj.activeSelf);
    }

    [Fact]
    public void SaveMe7ZoneSavesThroughItsOwnVideo()
    {
        BuildAndDrive();
        var zone = Host.Add<SaveMe7>();
        zone.savepoint.transform.position = new Vector3(0, 7, 70);
        Host.Run(Host.step);
        Host.Enter(zone.gameObject, car);
        Host.Run(0.12f);
        Assert.True(Frozen(car));
        zone.SavePlayer();
        Assert.Equal(70f, car.transform.position.z);
    }

    [Fact]
    public void SaveMeZoneOffersTheSkipAtTheEighthFallAndStopsCountingAfterASkip()
    {
        // A count of 7 makes this the eighth fall, which shows the skip offer in place of save-me
        // and resets the count to 0.
        PlayerPrefs.SetInt("countForFailLevel6", 7);
        BuildAndDrive();
        Host.Enter(saveMe6.gameObject, car);
        Host.Run(0.12f);
        Assert.True(skip.skipLevel6Obj.activeSelf);
        Assert.False(saveMe6.savemeObj.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("countForFailLevel6"));

        // Once level 6 has been skipped, a fall leaves the count at 0 and offers save-me again.
        PlayerPrefs.SetInt("isSkippedLevel6", 1);
        PlayerPrefs.SetInt("countForFailLevel6", 7);
        Host.Enter(saveMe6.gameObject, car);
        Host.Run(0.12f);
        Assert.Equal(0, PlayerPrefs.GetInt("countForFailLevel6"));
        Assert.True(saveMe6.savemeObj.activeSelf);
    }

    [Fact]
    public void SkipLevel6ThroughARewardedVideoStartsTheNextRamp()
    {
        BuildAndDrive();
        skip.ShowLevel6Skip();
        Assert.True(skip.skipLevel6Obj.activeSelf);
        // The skip is granted through a rewarded video, selects ramp 7 and reloads GamePlay.
        skip.ButtonActions("SkipLevel6");
        Assert.Equal(1, PlayerPrefs.GetInt("isSkippedLevel6"));
        Assert.Equal(7, PlayerPrefs.GetInt("SelectedRamp"));
        Host.Run(Host.step);
        Assert.Equal("GamePlay", Scene);
        Assert.False(skip);
    }

    [Fact]
    public void SkipLevel6ClosedFailsTheLevel()
    {
        BuildAndDrive();
        skip.ShowLevel6Skip();
        // Closing the offer fails the level without recording a skip.
        skip.ButtonActions("CloseSkipLevel6");
        Assert.Equal(0, PlayerPrefs.GetInt("isSkippedLevel6"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsFailed"));
        Assert.True(unlock.unlockObj.activeSelf);
    }
}
