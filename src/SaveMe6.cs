/*
 * Shows a save prompt when the player enters this trigger: after 0.1 seconds it freezes the car
 * and hides the controls, then shows either the save panel or a skip offer, based on a fail
 * counter kept in PlayerPrefs.
 */
using UnityEngine;

public class SaveMe6 : MonoBehaviour
{
    public GameObject savemeObj, player , savepoint,controls;
   
    /// <summary>
    /// Set in Start, so it refers to whichever instance started last.
    /// </summary>
    public static SaveMe6 inst;
    // Start is called before the first frame update
    void Start()
    {
        inst = this;
        PlayerPrefs.SetInt("saveplayer", 0);
        if (!PlayerPrefs.HasKey("isSkippedLevel6"))
        {
            PlayerPrefs.SetInt("isSkippedLevel6", 0);
        }
        if (!PlayerPrefs.HasKey("countForFailLevel6"))
        {
            PlayerPrefs.SetInt("countForFailLevel6", 0);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    
        private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && PlayerPrefs.GetInt("IsCompleted") == 0)
        {
            // The car is found by type rather than taken from the collider, and player keeps it
            // for the later methods.
            player = FindObjectOfType<RCC_CarControllerV3>().gameObject;
            Invoke(nameof(Freeze), 0.1f);
            PlayerPrefs.SetInt("saveplayer", 1);
        }
    }
    void Freeze()
    {       
        // While isSkippedLevel6 is 0, each trigger adds one to the stored counter; any positive
        // value resets the counter instead.
        if (PlayerPrefs.GetInt("isSkippedLevel6") == 0)
        {
            PlayerPrefs.SetInt("countForFailLevel6", PlayerPrefs.GetInt("countForFailLevel6") + 1);
        }
        if (PlayerPrefs.GetInt("isSkippedLevel6") > 0)
        {
            PlayerPrefs.SetInt("countForFailLevel6", 0);
        }
        // Example: a counter of 6 becomes 7 and the save panel shows; a counter of 7 becomes 8, is
        // reset to 0, and the skip offer shows instead.
        if (PlayerPrefs.GetInt("countForFailLevel6") == 8)
        {
            PlayerPrefs.SetInt("countForFailLevel6", 0);
            SkipLevelManager.inst.ShowLevel6Skip();

        }
        else if (PlayerPrefs.GetInt("countForFailLevel6") < 8)
        {
            savemeObj.gameObject.SetActive(true);
        }
        player.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        controls.gameObject.SetActive(false);
    }
    public void SavePlayer()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.saveme6);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("SaveMe:SavePlayerForLevel7");
    }
    public void SavePlayer1()
    {
        savemeObj.gameObject.SetActive(false);
        // Undoes Freeze: unfreezes the car, moves it to the save point's pose and turns the
        // controls back on.
        player.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        player.transform.position = savepoint.transform.position;
        player.transform.rotation = savepoint.transform.rotation;
        controls.gameObject.SetActive(true);
    }
    public void closesave()
    {
        // Unfreezes the car but leaves it where it is and keeps the controls hidden.
        savemeObj.gameObject.SetActive(false);
        player.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("SaveMe:CloseSavePlayerForLevel7");
    }
}
