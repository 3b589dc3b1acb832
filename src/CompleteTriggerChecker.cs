/*
 * Ends a normal level when the player enters: raises gravity, sets IsCompleted and calls
 * NewLcManager after timeToCallLcPage seconds; a temporary level loads SelectRamp instead.
 */
using UnityEngine;

public class CompleteTriggerChecker : MonoBehaviour
{
    public float timeToCallLcPage;
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("IsCompleted", 0);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ShowLC() {
        NewLcManager.inst.ShowLC();
    }

    void OnTriggerEnter(Collider other) {
        // IsCompleted blocks repeats and the fail trigger, so only the first finish or fail is
        // handled.
        if (PlayerPrefs.GetInt("IsFailed") == 0 && PlayerPrefs.GetInt("IsCompleted") == 0) { 
        if (other.gameObject.tag == "Player") {
                if (PlayerPrefs.GetInt("isPlayingTempLevel") == 0) { 
                    Physics.gravity = new Vector3(0, -40.81f, 0);
                PlayerPrefs.SetInt("IsCompleted", 1);
                Debug.Log("LC");
                Invoke("ShowLC", timeToCallLcPage);
            
			}
                if (PlayerPrefs.GetInt("isPlayingTempLevel") == 1) {
                    Application.LoadLevel("SelectRamp");
               
			}
        }
    }
    }
}
