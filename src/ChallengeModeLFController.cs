using UnityEngine;

public class ChallengeModeLFController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Marks the challenge shown and restarts the scene, with no cash reward.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
             PlayerPrefs.SetInt("isnewchallengeshown",1);
             Application.LoadLevel(Application.loadedLevelName); }
    }
}
