/*
 * Rewards the player on entering this trigger: marks the new challenge as shown, shows a toast,
 * adds 1000 to the stored cash and reloads the current scene.
 */
using UnityEngine;

public class ChallengeModeLCController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
        	PlayerPrefs.SetInt("isnewchallengeshown",1);
             AdsManager.Instance.ShowToast("1000 Cash Added Successfully");
        	PlayerPrefs.SetInt ("UltraRampAvailCash", PlayerPrefs.GetInt("UltraRampAvailCash") + 1000);
        	
			Application.LoadLevel(Application.loadedLevelName); 
		}
    }
}
