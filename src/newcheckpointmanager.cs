using UnityEngine;

/// <summary>
/// One on each checkpoint trigger. The last one crossed is inst, the point a saved car comes back
/// to.
/// </summary>
public class newcheckpointmanager : MonoBehaviour
{
    public static newcheckpointmanager inst;
    public static int totalCheckPointsCrossed;
    public GameObject savemeObj;
    public GameObject controls;
    GameObject player;
    bool crossed;

    void Start()
    {
        totalCheckPointsCrossed = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && !crossed)
        {
            crossed = true;
            totalCheckPointsCrossed++;
            inst = this;
        }
    }

    public void Freeze()
    {
        player = FindObjectOfType<RCC_CarControllerV3>().gameObject;
        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        controls.SetActive(false);
        savemeObj.SetActive(true);
    }

    public void SavePlayer()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.WatchToResume);
    }

    public void SavePlayer1()
    {
        savemeObj.SetActive(false);
        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        player.transform.position = transform.position;
        player.transform.rotation = transform.rotation;
        controls.SetActive(true);
    }

    /// <summary>
    /// Ends the try as a failed level, as FailTriggerChecket does without a checkpoint.
    /// </summary>
    public void closesave()
    {
        savemeObj.SetActive(false);
        PlayerPrefs.SetInt("IsFailed", 1);
        unlockmanager.inst.Show();
    }
}
