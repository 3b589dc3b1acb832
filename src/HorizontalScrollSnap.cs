/*
 * Runs a character-selection carousel: each frame it finds the button nearest a centre marker and,
 * unless the user is dragging, eases the panel so that button is centred and enlarged. The centred
 * index also decides which buy or select button and which price text are shown. Lock state and
 * cash live in PlayerPrefs. Start seeds the unlock keys, positions the panel on startbutton and
 * preloads the next scene with activation held back. ButtonActions releases that load once an
 * unlocked character is chosen, and StartDrag and EndDrag pause and resume snapping.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using GameAnalyticsSDK;
using System.Linq;
using UnityEngine.SceneManagement;


public class HorizontalScrollSnap : MonoBehaviour {

	public RectTransform panel;
	public Button[] bttn;
	public RectTransform centre;
	public float[] distance;

	private bool dragging = false;
	private int bttndistance;
	private int minbttnnumber;
	public int startbutton;
	public string CentreButton;

    public int[] charPrices;
    public Text charAvailText;

    public GameObject[] allBuyButtons;
    public GameObject[] allAvailButtons;

    public Text toalCash;
    public GameObject storeObj;
    public GameObject charactersObj;

    private AsyncOperation asyncLoad;
    public GameObject loading;
    public GameObject[] alCharactersImages;
    
	void Start () {
        
        if (!PlayerPrefs.HasKey("SelectedChar"))
        {
            PlayerPrefs.SetInt("SelectedChar", 1);
        }
        // Only on first run do characters 2 to 8 start locked and character 1 unlocked.
        if (!PlayerPrefs.HasKey("CharUnlocked1"))
        {
            for (int i = 2; i <= 8; i++)
            {
                PlayerPrefs.SetInt("CharUnlocked" + i, 0);
                Debug.Log("aaaaaaaaa");
            }

            PlayerPrefs.SetInt("CharUnlocked" + 1, 1);
        }
        
        Debug.Log("aaaaaaaaa");
		distance = new float[bttn.Length];

		//Get distance between buttons
		bttndistance = (int)Mathf.Abs(bttn[1].GetComponent<RectTransform>().anchoredPosition.x - bttn[0].GetComponent<RectTransform>().anchoredPosition.x);
		// Example: startbutton 3 with a 200-unit gap gives x = -400, which moves the third button
		// to where the first began.
		panel.anchoredPosition = new Vector2((startbutton - 1) * -bttndistance, 0f);
        
        StartCoroutine(LoadYourAsyncScene());
	}

    IEnumerator LoadYourAsyncScene()
    {
        

        // A missing IsTutorialDone key reads as 0, so the tutorial scene is chosen.
        if(PlayerPrefs.GetInt("IsTutorialDone") == 1)
        {
            asyncLoad = SceneManager.LoadSceneAsync("SelectRamp");
        }

        if(PlayerPrefs.GetInt("IsTutorialDone") == 0)
        {
            asyncLoad = SceneManager.LoadSceneAsync("TutorialScene");
        }
        
        // With activation off, the load stops short of finishing and isDone stays false. The
        // coroutine therefore keeps yielding until ButtonActions sets this flag to true.
        asyncLoad.allowSceneActivation = false;
        
        
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }

    void Update()
    {
        for (int i = 0; i < bttn.Length; i++)
        {
            distance[i] = Mathf.Abs(centre.transform.position.x - bttn[i].transform.position.x);
        }

        float minDistance = Mathf.Min(distance);

        // There is no break, so when two distances tie, the later index wins.
        for (int a = 0; a < bttn.Length; a++)
        {
            if (minDistance == distance[a])
            {
                minbttnnumber = a;
                CentreButton = bttn[minbttnnumber].name;

            }
        }
        if (!dragging)
        {
            // The target x is minus the index times the gap, the same formula Start uses.
            LerpToBttn(minbttnnumber * -bttndistance);
        }

        CheckLocks();
        toalCash.text = PlayerPrefs.GetInt("UltraRampAvailCash").ToString();
    }

    void LerpToBttn(int position)
    {
        // Each frame moves a fraction of the remaining gap, Time.deltaTime * 10, which is about
        // 0.17 at 60 fps, so the panel eases in rather than jumping.
        float newX = Mathf.Lerp(panel.anchoredPosition.x, position, Time.deltaTime * 10f);
        panel.anchoredPosition = new Vector2(newX, panel.anchoredPosition.y);

        for (int i = 0; i < bttn.Length; i++)
        {
            // All buttons are reset first so that only the centred one stays at the larger scale.
            bttn[i].gameObject.GetComponent<RectTransform>().localScale = new Vector3(1.08f, 1.08f, 1.08f);
        }
        bttn[minbttnnumber].gameObject.GetComponent<RectTransform>().localScale = new Vector3(1.28f, 1.28f, 1.28f);
        
    }

    public void StartDrag()
    {

        dragging = true;
    }

    public void EndDrag()
    {
        dragging = false;
    }

    void CheckLocks()
    {
        // Button indices are zero-based, while the unlock keys count from 1.
        int charLockID = minbttnnumber + 1;

        if (PlayerPrefs.GetInt("CharUnlocked" + charLockID) == 1)
        {
            charAvailText.text = string.Empty;

            // Both arrays are indexed in step with bttn, so after hiding all of them only the
            // centred character's button is shown.
            for (int i = 0; i < allBuyButtons.Length; i++)
            {
                allBuyButtons[i].gameObject.SetActive(false);
                allAvailButtons[i].gameObject.SetActive(false);
            }
            allAvailButtons[minbttnnumber].gameObject.SetActive(true);
        }

        else if (PlayerPrefs.GetInt("CharUnlocked" + charLockID) == 0)
        {
            charAvailText.text = charPrices[minbttnnumber].ToString();

            for (int i = 0; i < allBuyButtons.Length; i++)
            {
                allBuyButtons[i].gameObject.SetActive(false);
                allAvailButtons[i].gameObject.SetActive(false);
            }

            allBuyButtons[minbttnnumber].gameObject.SetActive(true);
        }
    }

    public void ButtonActions(string clickedButton)
    {
        for (int i = 1; i <= 8; i++)
        {
            // Clicked names BuyChar1 to BuyChar8 map to unlock key i and price charPrices[i - 1].
            if (clickedButton == "BuyChar" + i)
            {
                if (PlayerPrefs.GetInt("CharUnlocked" + i) == 0)
                {
                    if(PlayerPrefs.GetInt("UltraRampAvailCash") >= charPrices[i - 1])
                    {
                        Debug.Log("CharUnlocked");
                        PlayerPrefs.SetInt("CharUnlocked" + i, 1);
                        PlayerPrefs.SetInt("UltraRampAvailCash", PlayerPrefs.GetInt("UltraRampAvailCash")- charPrices[i-1]);
                        GameAnalytics.NewDesignEvent("CharSel:UnlockedCharacter"+i);
                    }

                    else
                    {
                        // If the cash is not enough, the characters view is swapped for the store.
                        storeObj.gameObject.SetActive(true);
                        charactersObj.gameObject.SetActive(false);
                    }
                }

                else if(PlayerPrefs.GetInt("CharUnlocked" + i) == 1)
                {
                    Debug.Log("MoveToNextScene");
                    loading.gameObject.SetActive(true);
                    // The centred character is saved, not the i parsed from the clicked name.
                    PlayerPrefs.SetInt("SelectedChar", minbttnnumber + 1);

                    // This releases the scene that was preloaded in Start.
                    asyncLoad.allowSceneActivation = true;
                
                }
            }
        }

        if (clickedButton == "Cash")
        {
            storeObj.gameObject.SetActive(true);
            GameAnalytics.NewDesignEvent("CharSel:store");
        }
        if (clickedButton == "Back")
        {
            
            Application.LoadLevel("Menu");
            GameAnalytics.NewDesignEvent("CharSel:back");
        } 
        if (clickedButton == "FreeCash")
        {
            AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
            GameAnalytics.NewDesignEvent("CharSel:freecash");
        }
        if (clickedButton == "UnlockAllChars")
        {
            Purchaser.Instance.BuyProductID(2);
            GameAnalytics.NewDesignEvent("CharSel:unlockallchars");
        }
    }
}
