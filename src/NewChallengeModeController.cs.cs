/*
 * Shows a challenge offer when the player enters the trigger, and hides the car controls while the
 * canvas is up. ButtonActions handles the two canvas buttons. PlayChallenge swaps the current ramp
 * and its controllers for the challenge ramp, while CloseChallenge only dismisses the offer. Both
 * buttons hide challengeObj, restore the car controls and set isnewchallengeshown to 1.
 */
using UnityEngine;

public class NewChallengeModeController : MonoBehaviour {

    public GameObject challengeObj;
    public GameObject challengeCanvas;
    public GameObject currentRamp;
    public GameObject challengeModeRamp;
    public GameObject currentRampControllers;
    public GameObject carControllers;
    // Use this for initialization
    void Start () {
        // The flag is reset to 0 only when the key already exists; a missing key stays unset.
        if (PlayerPrefs.HasKey("isnewchallengeshown"))
        {
            PlayerPrefs.SetInt("isnewchallengeshown", 0);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag =="Player")
        {
            challengeCanvas.gameObject.SetActive(true);
            carControllers.gameObject.SetActive(false);
        }
    }

    public void ButtonActions(string clickedButton)
    {
        

        if (clickedButton == "PlayChallenge")
        {
            challengeObj.gameObject.SetActive(false);
            currentRamp.gameObject.SetActive(false);
            currentRampControllers.gameObject.SetActive(false);
            challengeModeRamp.gameObject.SetActive(true);
            PlayerPrefs.SetInt("isnewchallengeshown", 1);
            challengeCanvas.gameObject.SetActive(false);
            carControllers.gameObject.SetActive(true);
        }

        if (clickedButton == "CloseChallenge")
        {
            challengeObj.gameObject.SetActive(false);
            carControllers.gameObject.SetActive(true);
            challengeCanvas.gameObject.SetActive(false);
            PlayerPrefs.SetInt("isnewchallengeshown", 1);
        }
    }
}
