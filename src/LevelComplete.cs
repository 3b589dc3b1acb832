/*
 * Drives the level-complete screen, its pause panel and its shop and store overlays in the
 * gameplay scene. Start hides the page, publishes the instance through obj and records the current
 * scene name in Menu.loadedlevelname. ShowLCPage later reveals the page with staggered iTween
 * animations, credits earnedStuntCash and bumps a PlayerPrefs counter. Next, Retry and the rate
 * and share popups all go through MoveToGame, which reloads the recorded scene, while Home loads
 * Menu; both exits clear EnterStartStunts.startedstunts through ResetVars. Home and pause-retry
 * put Time.timeScale back to 1 before loading, since the value survives a scene load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;

public class LevelComplete : MonoBehaviour
{
    public Sprite[] titleimages;
    public Image titleimage;
    public GameObject LCPage;
    public GameObject nxtbtns;
    public GameObject fullboard;
    public GameObject loading;
    public GameObject storepage;
    public GameObject shoppage;
    public GameObject lcCashbtn;
    public GameObject lcFreeCoinsbtn;
    public GameObject unlockAllVehicles;
    public GameObject AwesomeImage;
    public GameObject doubleRewardbtn;
    public GameObject cashBtn;
    public GameObject pausePage;
    public GameObject pausebtn;
    public Text bonuscash;
    public Text damagecash;
    public Text totalcash;
    public Text availablecash;
    public Text damage;
    public Image screenshot;


    public GameObject sharepopup;
    public GameObject ratepopup;
    public Text sharetext;
    public Text ratetext;
    public Button doublereward;
    

    /// <summary>
    /// Values displayed by the AssignDamage and ShowLCButtons coroutines.
    /// </summary>
    int _damagepercentage;
    int _damagecash;
    float _damagebonus;

    public Text pack1amt, pack2amt, pack3amt, pack4amt, pack5amt;
    public static int levelcash = 0;
    public static LevelComplete obj;
    GameObject playcanvas,bgmusic;
    /// <summary>
    /// Static; ShowLCPage mutes it only when it is non-null.
    /// </summary>
    public static GameObject playercarsounds;
    public Sprite citythemeimg;
    public Sprite pandorathemeimg;
    /// <summary>
    /// Flat reward credited on every ShowLCPage call, 800 unless changed in the Inspector.
    /// </summary>
    public int earnedStuntCash = 800;
    void Start()
    {
        LCPage.SetActive(false);

        // Other scripts reach this page through obj, which is only valid once this Start has run.
        obj = this;
        
        // GameObject.Find only returns active objects, so BGMusic must be active when the scene
        // starts or bgmusic stays null.
        playcanvas = GameObject.Find("RCCCanvas");

        bgmusic = GameObject.Find("BGMusic");
        // MoveToGame reloads this name, so Next and Retry both restart the scene this script lives
        // in.
        Menu.loadedlevelname = Application.loadedLevelName;

        // Hides the loading overlay one second after the scene starts.
        Invoke("LoadingFalse", 1f);
    }

    
    public int GetLCCount()
    {
        // Reads the counter with 0 as default; when the key is missing it also writes 0, so
        // OnNextClick and OnRetryClick call this just to make sure the key exists, ignoring the
        // result.
        int LCCount = PlayerPrefs.GetInt("StuntUltraCOunt", 0);

        if (!PlayerPrefs.HasKey("StuntUltraCOunt"))
        {
            PlayerPrefs.SetInt("StuntUltraCOunt", 0);
        }
    return LCCount;
    } 
    public void SetCountInc()
    {
        // Read, increment, write; ShowLCPage calls this once per showing, so a page shown twice
        // adds 2.
        int LCCount = GetLCCount();
        LCCount++;
        PlayerPrefs.SetInt("StuntUltraCOunt", LCCount);
    }
    public void SetScreenShot(Sprite spr)
    {
        screenshot.sprite = spr;
    }
    public void OnHomeClick()
    {
        if (pausePage.activeInHierarchy)
        {
            pausePage.SetActive(false);
        }
        // Time.timeScale is global and survives scene loads; without this a paused game would open
        // the menu frozen.
        if(Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        ResetVars();

        // Relies on RVehicleStarter.obj having been set by that script's Start.
        RVehicleStarter.obj.mobilecontrols.SetActive(false);
        loading.SetActive(true);
        SceneManager.LoadScene("Menu");
    }

    public void LoadingFalse()
    {
        loading.SetActive(false);
    }

    public void OnShareClickOnPopup()
    {
        RateNShareCLose();
    }
    public void OnRateClickOnPopup()
    {
        RateNShareCLose();
    }
    public void RateNShareCLose()
    {
        ratepopup.SetActive(false);
        sharepopup.SetActive(false);
        MoveToGame();
    }
    public void ShowSharePopup()
    {
    }

    public void ShowRatePoup()
    {
    }

    public void ShowLCPage()
    {
        // Clearing the flag lets the double-reward button come back interactable on the next focus
        // change.
        _isplayeed = false;
        LCPage.SetActive(true);
        RVehicleStarter.obj.mobilecontrols.SetActive(false);
        // ScaleFrom starts each element at zero scale and grows it to its set scale; this group
        // starts at 1 s, the next buttons follow at 1.5 s.
        iTween.ScaleFrom(AwesomeImage,iTween.Hash("x",0,"y",0,"z",0,"time", 0.85f, "delay", 1f,"easetype", iTween.EaseType.easeInOutExpo));
        iTween.ScaleFrom(doubleRewardbtn ,iTween.Hash("x",0,"y",0,"z",0,"time", 1.1f, "delay", 1f,"easetype", iTween.EaseType.easeInOutExpo));
        iTween.ScaleFrom(cashBtn ,iTween.Hash("x",0,"y",0,"z",0,"time", 1.1f, "delay", 1f,"easetype", iTween.EaseType.easeInOutExpo));
        // Uses nxtbtns children by index, so the order of its first and third children in the
        // hierarchy matters.
        iTween.ScaleFrom(nxtbtns.transform.GetChild(0).gameObject,iTween.Hash("x",0,"y",0,"z",0,"time", 1.1f, "delay", 1.5f,"easetype", iTween.EaseType.easeInOutExpo));
        // MoveFrom starts these at the given x or y and slides them back to where they sit.
        iTween.MoveFrom(nxtbtns.transform.GetChild(2).gameObject,iTween.Hash("x",-150,"time", 1.2f, "delay", 1.5f,"easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveFrom(lcCashbtn ,iTween.Hash("x",1500,"time", 1.2f, "delay", 1.5f,"easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveFrom(lcFreeCoinsbtn ,iTween.Hash("x",1500,"time", 1.2f, "delay", 1.5f,"easetype", iTween.EaseType.easeInOutExpo));
        iTween.MoveFrom(unlockAllVehicles,iTween.Hash("y",-150, "time", 1.2f, "delay", 1.5f,"easetype", iTween.EaseType.easeInOutExpo));
        bonuscash.text = "" + earnedStuntCash;
        // Credits the reward every time the page is shown; the cash label on the next line is read
        // from PlayerPrefs after that credit.
        GameManager.AddCash(earnedStuntCash);
        availablecash.text = "" + PlayerPrefs.GetInt("UltraRampAvailCash");
        // Punches the unlock button every 2 s from 1 s on; nothing in this class cancels it, so it
        // keeps going until the object goes away.
        InvokeRepeating("AnimateUnlockAllVehicles",1f,2f);
        bgmusic.SetActive (false);
        if (playercarsounds) {
		playercarsounds.SetActive(false);
				}




        SetCountInc();
    }

    bool _isplayeed;
    /// <summary>
    /// Runs when the app gains or loses focus; the double-reward button stays disabled once
    /// Reward2X has run for this showing, and the cash label is refreshed half a second later.
    /// </summary>
    void OnApplicationFocus()
    {
        if (_isplayeed)
        {
            doublereward.interactable = false;
        }
        else
        {
            doublereward.interactable = true;
        }
        Invoke("UpdateCash", 0.5f);
    }

    public void UpdateCash()
    {
        availablecash.text = GameManager.GetAvailableCash().ToString();
    }
    
    IEnumerator AssignDamage()
    {   
        yield return new WaitForSeconds(1);
        // Counts from 0 to _damagepercentage inclusive, one step every 0.01 s; {0:00} pads to two
        // digits, e.g. 7 gives 07% and 100 gives 100%.
        for (int i = 0; i <= _damagepercentage; i++)
        {
            yield return new WaitForSeconds(0.01f);
            damage.text = string.Format ("{0:00}", i) + "%";   
        }
    }

    IEnumerator ShowLCButtons()
    {
        yield return new WaitForSeconds(0.5f);
        damagecash.text = string.Format ("{0:00}", _damagecash);
        yield return new WaitForSeconds(0.5f);
        // _damagebonus is a float, and {0:00} rounds it to a whole number, e.g. 12.6 shows as 13.
        bonuscash.text =  string.Format ("{0:00}", _damagebonus);
        yield return new WaitForSeconds(0.5f);
        totalcash.text = GameManager.GetAvailableCash().ToString();

        yield return new WaitForSeconds(0.5f);
        // Grows nxtbtns along x to 1, revealing the next buttons last.
        iTween.ScaleTo(nxtbtns, iTween.Hash("x", 1, "time", 0.5f, "easeType", iTween.EaseType.easeOutBounce));
    }
    void ResetVars()
    {
        EnterStartStunts.startedstunts = false;

    }
    public void OnNextClick()
    {
        GetLCCount();

        MoveToGame();

    }

    public void OnRetryClick()
    {
        GetLCCount();

        MoveToGame();
    }
    /// <summary>
    /// Shared exit of Next, Retry and the rate and share popups; clears GameManager.replay and the
    /// stunt flag, then reloads the scene name saved in Start.
    /// </summary>
    void MoveToGame()
    {
        GameManager.replay = false;
        ResetVars();

        SceneManager.LoadScene(Menu.loadedlevelname);

    }
    public void ShowMoreGames()
    {
        AdsManager.Instance.ShowMoreGames();
    }
    public void Reward2X()
    {
        _isplayeed = true;
    }
    public void FreeCashClick()
    {
    }
    public void OnShareClick()
    {
       
    }
    public void OnCashClick()
    {
        ShowShopPage();
    }
    public void OnStoreClose()
    {
        storepage.SetActive(false);

        CloseShopPage();
    }
    public void NoAdsClick()
    {
    }
    public void Onunlockallclick()
    {
        // Asks Purchaser for product id 3.
        Purchaser.Instance.BuyProductID(3);
    }
    public void BuyPack1()
    {
    }
    public void BuyPack2()
    {
    }
    public void BuyPack3()
    {
    }
    public void BuyPack4()
    {
    }
    public void BuyPack5()
    {
    }
    public void CloseShopPage()
    {
        shoppage.SetActive(false);
    }

    public void ShowShopPage()
    {

        shoppage.SetActive(true);
    }
    public void OnTweeterShareClick()
    {
    }
    public void OnWhatsappShareClick()
    {
    }
    public void  AnimateUnlockAllVehicles()
    {
        iTween.PunchScale(unlockAllVehicles, iTween.Hash("X", 0.5f, "y", 0.5f, "time", 0.5f));
   }
    /////Pause Panel

    public void OnPauseClick()
    {
        // Toggles pause; a time scale of 0 freezes scaled time and physics until the panel is
        // closed or the level retried.
        if (pausePage.activeInHierarchy)
        {
         pausePage.SetActive(false);
         Time.timeScale = 1f;
       }
        else
        {
            pausePage.SetActive(true);
            Time.timeScale = 0f;
        }
   }
    public void pauseClose()
    {
      pausePage.SetActive(false);
      Time.timeScale = 1f;
    }
    public void pauseRetry()
    {
      // Restored before reloading because timeScale carries over into the new scene.
      Time.timeScale = 1f;
       SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void pausemoregames()
    {
      AdsManager.Instance.ShowMoreGames();
    }
     public void back()
     {
     Application.LoadLevel("SelectRamp");
     }
}
