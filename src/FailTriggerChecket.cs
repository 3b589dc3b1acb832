/*
 * Handles the player entering a fail zone: with a checkpoint crossed it freezes via the checkpoint
 * manager, otherwise it marks the level failed and shows the unlock manager; temporary levels
 * return to SelectRamp.
 */
using UnityEngine;

public class FailTriggerChecket : MonoBehaviour
{
    public float timeToCallLcPage;

    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("IsFailed", 0);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ShowLC()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {

		if (PlayerPrefs.GetInt("IsFailed") == 0 && PlayerPrefs.GetInt("IsCompleted") == 0)
		{


			if (other.gameObject.tag == "Player")
			{
				if (PlayerPrefs.GetInt("isPlayingTempLevel") == 0)
				{
					Debug.Log("LF");

                    // This branch leaves IsFailed at 0, so the trigger can fire again on a later
                    // fall.
                    if (newcheckpointmanager.totalCheckPointsCrossed > 0)
                    {
                        newcheckpointmanager.inst.Freeze();
                    }
                    else
                    {
                        PlayerPrefs.SetInt("IsFailed", 1);
                        unlockmanager.inst.Show();
                        
                    }
               


                }
				if (PlayerPrefs.GetInt("isPlayingTempLevel") == 1)
				{
					Application.LoadLevel("SelectRamp");

				}}}
    }
}
