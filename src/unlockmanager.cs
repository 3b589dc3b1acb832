/*
 * Shows an unlock prompt for ramps, logs analytics design events, starts a purchase, and on
 * success raises the stored unlocked-ramp count and reloads gameplay. Start stores this instance
 * in the static inst so other code can call it.
 */
using GameAnalyticsSDK;
using UnityEngine;

public class unlockmanager : MonoBehaviour {

    public static unlockmanager inst;
    public GameObject unlockObj;
    public GameObject canvasObj;
    public GameObject[] levelImages;
	// Use this for initialization
	void Start () {
        inst = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void Show()
    {
        // A SelectedRamp of 10 shows no level image; other values index levelImages directly.
        if(PlayerPrefs.GetInt("SelectedRamp") != 10 )
        {
            levelImages[PlayerPrefs.GetInt("SelectedRamp")].gameObject.SetActive(true);
        }

        unlockObj.gameObject.SetActive(true);
        canvasObj.gameObject.SetActive(false);
        GameAnalytics.NewDesignEvent("Unlock:unlockShown");
    }

    public void Close()
    {
        unlockObj.gameObject.SetActive(false);
        NewLfManager.inst.ShowLF();
        GameAnalytics.NewDesignEvent("Unlock:close");
    }

    public void Unlock()
    {
        Purchaser.Instance.BuyProductID(9);
        GameAnalytics.NewDesignEvent("Unlock:buy");
    }

    public void PurchaseSuccess ()
    {
        PlayerPrefs.SetInt("TotalRampsUnlocked", PlayerPrefs.GetInt("TotalRampsUnlocked") + 1);
        // Caps the count at 10, so a stored 10 becomes 11 and then 10 again.
        if (PlayerPrefs.GetInt("TotalRampsUnlocked") >= 10)
        {
            PlayerPrefs.SetInt("TotalRampsUnlocked", 10);
        }
        // Selects the ramp just unlocked before reloading the scene.
        PlayerPrefs.SetInt("SelectedRamp", PlayerPrefs.GetInt("TotalRampsUnlocked"));
        Application.LoadLevel("GamePlay");
    }
}
