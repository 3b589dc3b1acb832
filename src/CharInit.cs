/*
 * Sets up the level scene from saved PlayerPrefs: after the tutorial it places and activates the
 * selected character and ramp, or, in a temporary level, spawns the C1 vehicle and wires it to
 * camera, audio and controls. The 1-based prefs selections become array indices by subtracting
 * one, so each array must be ordered to match. StartDrivePress hands control to
 * RCC_EnterExitPlayer and hides the placeholder car and arrow.
 */
using UnityEngine;

public class CharInit : MonoBehaviour
{

	private RCC_Settings RCCSettingsInstance;
	/// <summary>
	/// Fetches RCC_Settings.Instance on first use and caches it.
	/// </summary>
	private RCC_Settings RCCSettings {
		get {

			if (RCCSettingsInstance == null) 
				RCCSettingsInstance = RCC_Settings.Instance;

			return RCCSettingsInstance;

		}
	}

    public GameObject startButton;
    public GameObject characterControls;

    /// <summary>
    /// Static handle set in Awake so other scripts can reach this scene's instance.
    /// </summary>
    public static CharInit _inst;
    public GameObject[] AllChars;
    public GameObject [] AllVehiclesClasses;
    public GameObject[] Allramps;

    public GameObject[] allAudios;

    public GameObject [] allPlayerControls;
    public GameObject [] allRampControls;
	public GameObject car1;
    public GameObject controlsObj;

	public GameObject rootOfPlayer;
	public GameObject playercanvas;

    public GameObject[] challenges;
    public Vector3 [] charPostoInst;
    public GameObject challengeObjNew;
    public GameObject playerVehicle;
    public GameObject arrowObj;

    void Awake(){
        _inst = this;
    }

    // Use this for initialization
    void Start()
    {
        // Physics.gravity is global and CompleteTriggerChecker raises it to -40.81 on finishing,
        // so each level start restores normal gravity.
        Physics.gravity = new Vector3(0, -9.81f, 0);



        if (!PlayerPrefs.HasKey("CharToInstPos")) {
            // Defaulting the spawn slot to 1 makes the charPostoInst index below 0.
            PlayerPrefs.SetInt("CharToInstPos",1);
        }

        if (PlayerPrefs.GetInt("IsTutorialDone") == 1) {

            AllChars[PlayerPrefs.GetInt("SelectedChar") - 1].transform.localPosition = charPostoInst[PlayerPrefs.GetInt("CharToInstPos")-1];

            PlayerPrefs.SetInt("VehicleClassSelected",1);


        if (PlayerPrefs.GetInt("isPlayingTempLevel") == 0)
        { 
               AllChars[PlayerPrefs.GetInt("SelectedChar") - 1].gameObject.SetActive(true);
               
            allPlayerControls[PlayerPrefs.GetInt("SelectedChar") - 1].gameObject.SetActive(true);

            Allramps [PlayerPrefs.GetInt("SelectedRamp")-1].gameObject.SetActive(true);
            allRampControls[PlayerPrefs.GetInt("SelectedRamp") - 1].gameObject.SetActive(true);
        }



            // Temporary level: no character; a fresh C1 vehicle is spawned at a fixed world
            // position instead.
            if (PlayerPrefs.GetInt("isPlayingTempLevel") == 1) {
                allAudios[PlayerPrefs.GetInt("TotalRampsUnlocked") - 1].gameObject.SetActive(true);

                allRampControls [PlayerPrefs.GetInt ("SelectedRamp") - 1].gameObject.SetActive (true);
				Allramps [PlayerPrefs.GetInt ("SelectedRamp") - 1].gameObject.SetActive (true);
                characterControls.gameObject.SetActive(false);



				RVehicleStarter.obj.carcamera.SetActive(true);

				int vehiclenumberselected = RVehicleStarter.obj.vehvalues["C1"];

				_selectedname = "C1";
				originalgo = RVehicleStarter.obj.vehicleprefabs[vehiclenumberselected];


				GameObject newgo = Instantiate(originalgo, new Vector3(681, 2358.38f, 471.8f), originalgo.transform.rotation);
				GameObject vehiclecontroller = newgo.transform.GetComponentInParent<RCC_CarControllerV3> ().gameObject;
				// Act is sent by name with DontRequireReceiver, so nothing fails if no component
				// handles it.
				vehiclecontroller.SendMessage("Act",rootOfPlayer, SendMessageOptions.DontRequireReceiver);

				GameManager.SelectedVehicle = newgo.transform.GetComponentInParent<RCC_CarControllerV3> ().gameObject.name;


				RVehicleStarter.obj.mobilecontrols.SetActive (true);
				
				RCCSettings.autoReset = true;


				// The spawned prefab needs a child named All Audio Sources, otherwise Find returns
				// null and the .gameObject access throws.
				LevelComplete.playercarsounds = newgo.transform.Find("All Audio Sources").gameObject;
				RCC_Camera.obj.playerCar = newgo.transform;


				// The player canvas appears half a second after setup.
				Invoke ("MakePlayerCanvastrue", 0.5f);

            }

            if (PlayerPrefs.GetInt("TotalRampsUnlocked") == 3) {
            }

            if (PlayerPrefs.GetInt("TotalRampsUnlocked") == 8) {
            }

            if (PlayerPrefs.GetInt("TotalRampsUnlocked") == 10) {
            }

            if (PlayerPrefs.GetInt("TotalRampsUnlocked") == 12 && PlayerPrefs.GetInt ("isnewchallengeshown") == 0) {
                PlayerPrefs.SetInt ("isnewchallengeshown", 1);
            }

        }



        if (!PlayerPrefs.HasKey("arrowFirstTime")) {
            PlayerPrefs.SetInt("arrowFirstTime",0);
        }

        // The arrow hint shows only on the first load after the tutorial is done; the flag then
        // stays 1.
        if (PlayerPrefs.GetInt("arrowFirstTime") == 0 && PlayerPrefs.GetInt("IsTutorialDone") == 1) {
            arrowObj.gameObject.SetActive(true);
            PlayerPrefs.SetInt("arrowFirstTime",1);
        }
    }

	void MakePlayerCanvastrue()
	{Debug.Log ("MakePlayerCanvastrue");
		playercanvas.gameObject.SetActive (true);
	}

	[HideInInspector]public static GameObject originalgo;
	static string _selectedname;
    // Update is called once per frame
    void Update()
    {



    }

    public void StartDrivePress()
    {
        // Before the tutorial ends, the tutorial controls are shown and the tutorial manager told
        // to switch its controls off.
        if (PlayerPrefs.GetInt("IsTutorialDone") == 0) {
            car1.gameObject.SetActive(false);
            controlsObj.gameObject.SetActive(true);

            if (TutorialManager.inst) {
                TutorialManager.inst.MakecontrolsFalse();
            }

           
        }

        RCC_EnterExitPlayer.inst.StartDrivePress();

        if (PlayerPrefs.GetInt("IsTutorialDone") == 1) {
            car1.gameObject.SetActive(false);
            allAudios[PlayerPrefs.GetInt("TotalRampsUnlocked") - 1].gameObject.SetActive(true);
        }


        if (arrowObj) {
            arrowObj.gameObject.SetActive(false);
        }

    }
        
}
