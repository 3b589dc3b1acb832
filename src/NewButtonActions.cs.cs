using UnityEngine;
using GameAnalyticsSDK;

public class NewButtonActions : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// "NoAds" buys product index 0; "Unlock6Vehicles" currently does nothing.
    /// </summary>
    public void ButtonActions(string clickedbutton)
    {
        if (clickedbutton == "NoAds")
        {
            Purchaser.Instance.BuyProductID(0);
            GameAnalytics.NewDesignEvent("MENU:NoAds");
        }


        if (clickedbutton == "Unlock6Vehicles")
        {

        }
    }
}
