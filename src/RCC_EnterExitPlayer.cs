/*
 * Lets an on-foot player walk up to a showcase vehicle and drive it. Each frame Update casts a
 * short forward ray. When the ray hits anything under an RCC_EnterExitCar, it shows the start
 * panel and publishes the vehicle name, and the enter key sends Act straight to that car.
 * StartDrivePress uses the last hit to spawn that vehicle's prefab and hands controls, camera and
 * audio over to it. It keeps the prefab in a static, so Start can call ReplayDrive to respawn it
 * when GameManager.replay is set. ShareFbPressUnlock fires an Android share intent and, a second
 * later, swaps the share button for the drive button.
 */
using UnityEngine;

public class RCC_EnterExitPlayer : MonoBehaviour {

    //RCC settings
    private RCC_Settings RCCSettingsInstance;
    /// <summary>
    /// Caches RCC_Settings.Instance on first read, so later reads skip the singleton lookup.
    /// </summary>
    private RCC_Settings RCCSettings {
        get {
            if (RCCSettingsInstance == null)
                RCCSettingsInstance = RCC_Settings.Instance;

            return RCCSettingsInstance;
        }
    }

    public enum PlayerType { FPS, TPS };
    public PlayerType playerType = PlayerType.FPS;

    public float maxRayDistance = 2f;
    public float rayHeight = 1f;

    //Root of the player.
    public GameObject rootOfPlayer;

    //TPS Camera GameObject.
    public GameObject TPSCamera;
    /// <summary>
    /// Subject and text put into the share intent built by ShareFbPressUnlock.
    /// </summary>
    private static string subject = "Megaramp Impossible";
    private static string body = "https://play.google.com/store/apps/details?id=com.example.megaramp.impossible";
    private bool showGui;
    private GameObject StartDriveBtn;
    private GameObject lockset;
    public static RCC_EnterExitPlayer inst;
    /// <summary>
    /// Holds the result of the latest Update raycast, which StartDrivePress reads later.
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// Static, so it outlives a scene reload and ReplayDrive can respawn the last chosen prefab.
    /// </summary>
    public static GameObject originalgo;
    static string _selectedname;
    private void Awake () {
        // With several instances, the last one to run Awake becomes inst.
        inst = this;
    }

    private void Start () {

        if (!rootOfPlayer)
            rootOfPlayer = transform.root.gameObject;

        GameObject cam = FindObjectOfType<RCC_Camera> ().gameObject;
        cam.SetActive (false);


        StartDriveBtn = CharInit._inst.startButton;
        // CheckStatus toggles this parent, so the whole panel around the start button shows or
        // hides together.
        lockset = StartDriveBtn.transform.parent.gameObject;

        // A replay needs both the flag and an earlier selection, since ReplayDrive spawns from
        // originalgo.
        if (GameManager.replay && GameManager.SelectedVehicle != null) {
            ReplayDrive ();
        }


    }


    private void Update () {
        Vector3 fwd = transform.TransformDirection (Vector3.forward);


        // The ray starts 0.2 above the pivot, plus rayHeight for TPS: pivot y 0 with rayHeight 1
        // gives 1.2 for TPS and 0.2 for FPS, reaching maxRayDistance forward.
        if (Physics.Raycast (new Vector3 (transform.position.x, transform.position.y + .2f + ((playerType == PlayerType.TPS) ? rayHeight : 0), transform.position.z), fwd, out hit, maxRayDistance)) {
            // GetComponentInParent means a hit on any child collider of the vehicle counts.
            if (hit.transform.GetComponentInParent<RCC_EnterExitCar> ()) {
                showGui = true;
                CheckStatus (true, (hit.transform.GetComponentInParent<RCC_EnterExitCar> ().gameObject).name);


                if (Input.GetKeyDown (RCCSettings.enterExitVehicleKB)) {
                    print ("V Locked");
                    hit.transform.GetComponentInParent<RCC_CarControllerV3> ().SendMessage ("Act", rootOfPlayer, SendMessageOptions.DontRequireReceiver);

                }



            } else {
                // A hit on a non-vehicle clears the panel and the published name, the same as a
                // miss.
                CheckStatus (false, "");
                showGui = false;

            }



        } else {
            CheckStatus (false, "");
            showGui = false;

        }

    }

    /// <summary>
    /// Runs every frame, so PurchaseChecr.vname always tracks what the player faces right now.
    /// </summary>
    void CheckStatus (bool stat, string vehicleName) {
        PurchaseChecr.vname = vehicleName;
        lockset.SetActive (stat);
    }

    public void StartDrivePress () {
        // This uses the hit stored by the last Update. The vehicle the hit belongs to, as Update
        // names it, gives the key into vehvalues.
        var vehicle = hit.transform.GetComponentInParent<RCC_EnterExitCar> ().gameObject;
        vehicle.transform.parent.gameObject.SetActive (false);

        Debug.Log ("Vehicle Name" + vehicle.name);

        RVehicleStarter.obj.carcamera.SetActive(true);
        // The showcase object's name must exactly match a key in vehvalues, which gives the index
        // into vehicleprefabs.
        var i = RVehicleStarter.obj.vehvalues [vehicle.name];

        _selectedname = vehicle.name;

        originalgo = RVehicleStarter.obj.vehicleprefabs [i];

        // The copy spawns at a fixed world point with the prefab's rotation, not where the
        // showcase vehicle stood.
        var go = Instantiate (originalgo, new Vector3 (681, 2358.38f, 471.8f), originalgo.transform.rotation);
        CharInit._inst.playerVehicle = go.gameObject;

        go.transform.GetComponentInParent<RCC_CarControllerV3> ().SendMessage ("Act", rootOfPlayer, SendMessageOptions.DontRequireReceiver);

        // Instantiate appends "(Clone)" to the copy's name, so that suffixed name is what gets
        // stored.
        GameManager.SelectedVehicle = go.transform.GetComponentInParent<RCC_CarControllerV3> ().gameObject.name;

        StartDriveBtn.SetActive (false);
        GetComponent<CoverShooter.PlayerController> ().charactercontrols.SetActive (false);
        RVehicleStarter.obj.mobilecontrols.SetActive (true);



        RCCSettings.autoReset = true;

        // Transform.Find without a slash searches only direct children, so the clone needs a child
        // named exactly this.
        LevelComplete.playercarsounds = go.transform.Find ("All Audio Sources").gameObject;
        RCC_Camera.obj.playerCar = go.transform;

    }

    public void shareFB (string msg = "") {

    }

    public void ShareFbPressUnlock () {
        // Without connectivity, only an error is logged and the unlock flag stays unset.
        if (Application.internetReachability != NetworkReachability.NotReachable) {



            AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
            intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
            intentObject.Call<AndroidJavaObject> ("setPackage", "com.facebook.katana");
            intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);
            AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
            currentActivity.Call ("startActivity", intentObject);

            // The button swap waits one second, so it happens after the share activity has been
            // launched.
            Invoke ("OffDelay", 1f);

            // The flag is saved as soon as the activity starts, whether or not the user completes
            // the share.
            PlayerPrefs.SetInt ("SharedFB", 1);


        } else {
            Debug.LogError ("Check Your Internet...!");

        }
    }
    public void OffDelay () {
        PurchaseChecr.obj.sharebtn.SetActive (false);
        PurchaseChecr.obj.drivebutton.SetActive (true);
    }

    public void ReplayDrive () {
        print ("Got in to replay drive");
        // With no position given, the copy takes the prefab's own position and rotation.
        GameObject go = Instantiate (originalgo);


        go.transform.GetComponentInParent<RCC_CarControllerV3> ().SendMessage ("Act", rootOfPlayer, SendMessageOptions.DontRequireReceiver);
        StartDriveBtn.SetActive (false);
        GetComponent<CoverShooter.PlayerController> ().charactercontrols.SetActive (false);

        RCCSettings.autoReset = true;

    }



    void OnDrawGizmos () {

        Gizmos.color = Color.red;
        // Draws the same ray origin and length that Update casts, for viewing in the editor.
        Gizmos.DrawRay (new Vector3 (transform.position.x, transform.position.y + .2f + ((playerType == PlayerType.TPS) ? rayHeight : 0), transform.position.z), transform.forward * maxRayDistance);

    }

    private void OnEnable () {

        // The TPS camera's active state follows this component being enabled or disabled.
        if (TPSCamera)
            TPSCamera.SetActive (true);

    }

    private void OnDisable () {

        if (TPSCamera)
            TPSCamera.SetActive (false);

    }

}
