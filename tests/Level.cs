/*
 * Builds the GamePlay or tutorial scene in code for the tests that derive from it, wiring each
 * component's references the way the gameplay code expects to find them and keeping the built
 * components in fields. Build seeds default PlayerPrefs, loads the scene with a setup callback,
 * then advances one step so start-up code has run before a test inspects anything. Drive then
 * presses the drive button and returns the spawned vehicle. Tests set their own prefs before Build
 * and may call it again, each call replacing the fields.
 */
using UnityEngine;

/// <summary>
/// The GamePlay scene, built in code as its scene file would hold it: a character before a vehicle
/// on show, the ramps, the finish and fail triggers, a checkpoint, a level-6 save-me zone and the
/// level's pages.
/// </summary>
public class Level : GameTest
{
    protected RVehicleStarter starter;
    protected RCC_EnterExitPlayer player;
    protected CharInit charInit;
    protected PurchaseChecr vehicleLock;
    protected NewLcManager lc;
    protected CompleteTriggerChecker finish;
    protected FailTriggerChecket fail;
    protected unlockmanager unlock;
    protected NewLfManager lf;
    protected SkipLevelManager skip;
    protected newcheckpointmanager checkpoint;
    protected SaveMe6 saveMe6;

    /// <summary>
    /// Makes a vehicle prefab as the starter needs it: tagged Player for the trigger checks, with
    /// the car controller that Drive and the tests search for, physics components, and the "All
    /// Audio Sources" child that driving switches on.
    /// </summary>
    static GameObject Car(string name)
    {
        var car = Host.Prefab(name);
        car.tag = "Player";
        car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<BoxCollider>();
        Child(car, "All Audio Sources");
        return car;
    }

    protected void Build(string scene = "GamePlay")
    {
        // Defaults are written only on fresh prefs and only for keys not yet set: BuildOnRamp(3,
        // 3) keeps SelectedRamp 3 and TotalRampsUnlocked 3 while SelectedChar and IsTutorialDone
        // become 1. If a test has set IsTutorialDone, nothing is seeded.
        if (!PlayerPrefs.HasKey("IsTutorialDone"))
            foreach (var key in new[] { "IsTutorialDone", "SelectedChar", "SelectedRamp", "TotalRampsUnlocked" })
                if (!PlayerPrefs.HasKey(key)) PlayerPrefs.SetInt(key, 1);
        Host.Load(scene, () =>
        {
            Services();
            var camera = Host.Add<RCC_Camera>();
            starter = Host.Add<RVehicleStarter>();
            // Order matters: these are the prefabs the tests expect back as "C1(Clone)" and
            // "C2(Clone)".
            starter.vehicleprefabs = new[] { Car("C1"), Car("C2") };
            starter.carcamera = camera.gameObject;
            starter.mobilecontrols.SetActive(false);
            player = Host.Add<RCC_EnterExitPlayer>("Character");
            player.gameObject.AddComponent<CoverShooter.PlayerController>().charactercontrols = new GameObject("charactercontrols");
            // The display vehicle stands at the origin with its body collider offset 1.5 along z,
            // ahead of the unrotated character.
            var display = Child(new GameObject("DisplayC2"), "C2");
            display.AddComponent<RCC_EnterExitCar>();
            Child(display, "Body").AddComponent<BoxCollider>().center = new Vector3(0, 0, 1.5f);

            if (scene == "TutorialScene") Host.Add<TutorialManager>();
            charInit = Host.Add<CharInit>();
            charInit.AllChars = Objects("Char", 2);
            charInit.allPlayerControls = Objects("PlayerControls", 2);
            charInit.Allramps = Objects("Ramp", 10);
            charInit.allRampControls = Objects("RampControls", 10);
            charInit.allAudios = Objects("Audio", 12);
            charInit.charPostoInst = new[] { new Vector3(5, 0, 5) };
            charInit.playercanvas.SetActive(false);
            charInit.arrowObj.SetActive(false);
            charInit.controlsObj.SetActive(false);
            var lockset = new GameObject("Lockset");
            // The drive button and the share button share the Lockset parent, which is the drive
            // panel shown or hidden as a whole.
            charInit.startButton.transform.parent = lockset.transform;
            vehicleLock = Host.Add<PurchaseChecr>();
            vehicleLock.drivebutton = charInit.startButton;
            vehicleLock.sharebtn.transform.parent = lockset.transform;

            lc = Host.Add<NewLcManager>();
            // Cash per ramp by zero-based index, so clearing ramp 3 reads completeCash[2], 300.
            lc.completeCash = new[] { 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000 };
            lc.allBgSounds = Objects("BgSound", 1, true);
            foreach (var page in new[] { lc.levelClearObj, lc.lcObj, lc.rateUsObj, lc.doubleRewardObj, lc.unlockAllVehiclesObj, lc.storeObj })
                page.SetActive(false);
            finish = Host.Add<CompleteTriggerChecker>();
            // The level-clear page opens one second after the finish trigger fires.
            finish.timeToCallLcPage = 1;
            fail = Host.Add<FailTriggerChecket>();
            unlock = Host.Add<unlockmanager>();
            unlock.levelImages = Objects("LevelImage", 10);
            unlock.unlockObj.SetActive(false);
            lf = Host.Add<NewLfManager>();
            lf.lfObj.SetActive(false);
            skip = Host.Add<SkipLevelManager>();
            skip.skipLevel6Obj.SetActive(false);

            checkpoint = Host.Add<newcheckpointmanager>();
            // The checkpoint and save point positions are what the save-me tests compare the
            // restored car's z against: 50 and 100.
            checkpoint.transform.position = new Vector3(0, 10, 50);
            checkpoint.savemeObj.SetActive(false);
            // Both save-me pages get the starter's mobile controls, so hiding and restoring them
            // acts on the same object.
            checkpoint.controls = starter.mobilecontrols;
            saveMe6 = Host.Add<SaveMe6>();
            saveMe6.savepoint.transform.position = new Vector3(0, 5, 100);
            saveMe6.savemeObj.SetActive(false);
            saveMe6.controls = starter.mobilecontrols;
        });
        // One step lets the scene's start-up code run before the test reads any state.
        Host.Run(Host.step);
    }

    /// <summary>Drives off in the vehicle on show, as the drive button does.</summary>
    protected GameObject Drive()
    {
        // The first RCC_CarControllerV3 found is taken as the vehicle just spawned; the display
        // car carries only RCC_EnterExitCar.
        charInit.StartDrivePress();
        return Object.FindObjectOfType<RCC_CarControllerV3>().gameObject;
    }
}
