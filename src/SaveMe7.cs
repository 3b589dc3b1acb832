/*
 * Shows a save prompt on trigger entry, the same way as the level 6 handler. After a 0.1 second
 * delay the car is frozen and the controls are hidden, and a PlayerPrefs counter then chooses
 * between the save panel and a skip offer.
 */
using UnityEngine;

public class SaveMe7 : MonoBehaviour
{
    public GameObject savemeObj, player , savepoint,controls;
   
    /// <summary>
    /// Holds the instance whose Start ran last; it is null until then.
    /// </summary>
    public static SaveMe7 inst;
    // Start is called before the first frame update
    void Start()
    {
        inst = this;
        // Cleared at each scene start and set to 1 by OnTriggerEnter.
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
            player = FindObjectOfType<RCC_CarControllerV3>().gameObject;
            // Freeze runs after the delay, so the car is frozen 0.1 seconds after it enters the
            // trigger.
            Invoke(nameof(Freeze), 0.1f);
            PlayerPrefs.SetInt("saveplayer", 1);
        }
    }
    void Freeze()
    {       
        if (PlayerPrefs.GetInt("isSkippedLevel6") == 0)
        {
            PlayerPrefs.SetInt("countForFailLevel6", PlayerPrefs.GetInt("countForFailLevel6") + 1);
        }
        if (PlayerPrefs.GetInt("isSkippedLevel6") > 0)
        {
            PlayerPrefs.SetInt("countForFailLevel6", 0);
        }
        // Every eighth counted trigger resets the counter and offers the skip; the triggers before
        // it show the save panel.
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
        // Asks for a rewarded video tagged saveme7; this method itself does not unfreeze or move
        // the car.
        AdsManager.Instance.ShowRewardedVideo(RewardType.saveme7);
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("SaveMe:SavePlayerForLevel7");
    }
    public void SavePlayer1()
    {
        savemeObj.gameObject.SetActive(false);
        // Freeing the constraints before teleporting lets the car drive on from the save point.
        player.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        player.transform.position = savepoint.transform.position;
        player.transform.rotation = savepoint.transform.rotation;
        controls.gameObject.SetActive(true);
    }
    public void closesave()
    {
        savemeObj.gameObject.SetActive(false);
        // The controls stay disabled here, unlike in SavePlayer1.
        player.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("SaveMe:CloseSavePlayerForLevel7");
    }
}
