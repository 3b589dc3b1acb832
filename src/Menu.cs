/*
 * Runs the main menu scene: page switching between main, settings, store, help and theme
 * selection, the animated entry of the menu buttons and camera, the daily bonus claim, quality and
 * volume settings from PlayerPrefs, and loading into gameplay. Awake reads settings and either
 * shows the menu at once or, when DailyBonusManager reports a pending bonus, leaves it for
 * ClaimButtonClick, which credits the day's coins and then calls ShowMenu. Start publishes the
 * instance as obj and reports the menu page to AdsManager when one exists. The static
 * loadedlevelname is written by the gameplay scene and read back there to reload it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;


public class Menu : MonoBehaviour
{
    public GameObject cam;
    public Image ScreenShot;
    public GameObject title;
    public GameObject moregames;
    public GameObject settings;
    public GameObject startgame;
    public GameObject storebtn;
    public GameObject helpbtn;
    public GameObject noadsbtn;
    public GameObject LdbBnt;
    public GameObject AchBtn;
    public GameObject mpage;
    public GameObject setpage;
    public GameObject storepage;
    public GameObject storeblackbg;
    public GameObject loading;
    public GameObject helppage;
    public GameObject helpblackbg;
    public GameObject ThemeSelection;
    public Text noadscosttext;
    public Text unlockallcosttext;
    public Text audiotxt;
    public static string loadedlevelname;
    public GameObject DailyBonuspopup;
    public static Menu obj;
    public Image sound;


    public Sprite soundON;
    public Sprite soundOFF;
    /// <summary>
    /// Daily reward per day, indexed by day minus one; day 7 and later all use the last entry.
    /// </summary>
    public int[] dailyCoins = new int[7];

    /// <summary>
    /// Loaded from PlayerPrefs in Awake with 1 as default.
    /// </summary>
    private static int _audiovol = 1;

    private static string subject = "Impossible Tracks";
    private static string body = "https://play.google.com/store/apps/details?id=com.example.impossibletracks";


    void Awake()
    {
      _audiovol = PlayerPrefs.GetInt("UltraRampAudioSet", 1);
        setpage.SetActive(false);
        storepage.SetActive(false);
      loading.SetActive(false);

        // Reads DailyBonusManager.obj, which must already be assigned when this Awake runs; with a
        // bonus pending, the menu appears only after ClaimButtonClick.
        if (!DailyBonusManager.obj.dailyBonusON)
            ShowMenu();

        // First-run defaults of quality level 2 and full volume; later runs keep what is stored.
        if (!PlayerPrefs.HasKey("CurrentQualityLevel"))
            PlayerPrefs.SetInt("CurrentQualityLevel", 2);

        if (!PlayerPrefs.HasKey("CurrentSoundLevel"))
            PlayerPrefs.SetFloat("CurrentSoundLevel", 1.0f);

        CheckAndAssignQuality();
        // AudioListener.volume is global, so this sets the level for every sound in the game.
        AudioListener.volume = PlayerPrefs.GetFloat("CurrentSoundLevel");
    }
    AsyncOperation asyncLoad;

    /// <summary>
    /// Loads CharSelection in the background with activation held back; Unity then keeps isDone
    /// false until allowSceneActivation on asyncLoad is set true, so the loop yields once per frame
    /// until that happens.
    /// </summary>
    IEnumerator LoadYourAsyncScene()
    {
        Debug.Log("aaaaaaaaaaaaaaaaaaaaaa");
        asyncLoad = SceneManager.LoadSceneAsync("CharSelection");

// Don't let the Scene activate until you allow it to
        asyncLoad.allowSceneActivation = false;
        
   
        while (!asyncLoad.isDone)
        {
       
            yield return null;
        }
  

    }



    /// <summary>
    /// Runs two moves and two rotations from one call: a 12 s move to (740, 875) and tilt to x 25,
    /// a turn to x 31, y 90 starting at 3.5 s, and a second move toward (709, 884) starting at 5 s.
    /// </summary>
    public void moveCameraAction()
    {
        iTween.MoveTo(cam, iTween.Hash("x", 740, "y", 875,  "time", 12f));
        iTween.RotateTo(cam, iTween.Hash("x", 25, "time", 12f));
        iTween.RotateTo(cam, iTween.Hash("x", 31, "y",90, "time", 5f, "delay", 3.5f));
        iTween.MoveTo(cam, iTween.Hash("x", 709, "y", 884, "time", 12f, "delay", 5f));
    }
    public void StoreClick()
    {
        // The parent is activated first because a child set active under an inactive parent still
        // stays hidden.
        storepage.transform.parent.gameObject.SetActive(true);
        mpage.SetActive(false);
        setpage.SetActive(false);
        storepage.SetActive(true);
        storeblackbg.SetActive(true);
        // Pops the store in from zero scale over half a second.
        iTween.ScaleFrom(storepage, iTween.Hash("x", 0, "y", 0, "time", 0.5f));
        GameAnalytics.NewDesignEvent("MENU:store");
    }
    public void OnHelpClick()
    {
        // Same parent-first activation as the store page.
        helppage.transform.parent.gameObject.SetActive(true);
        helppage.SetActive(true);
        helpblackbg.SetActive(true);
        iTween.ScaleFrom(helppage, iTween.Hash("x", 0, "y", 0, "time", 0.5f));
    }
    void Start()
    {
        obj = this;
        if (AdsManager.Instance)
        {
            // Skipped when no AdsManager instance exists.
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.Menu);
        }
    }





    void CheckAndAssignQuality()
    {
        // Applies the stored level only for 2, 3 or 4; any other stored value, e.g. 1, leaves
        // Unity's current quality level as it is.
        if (PlayerPrefs.GetInt("CurrentQualityLevel") == 2)
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("CurrentQualityLevel"));
        if (PlayerPrefs.GetInt("CurrentQualityLevel") == 3)
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("CurrentQualityLevel"));
        if (PlayerPrefs.GetInt("CurrentQualityLevel") == 4)
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("CurrentQualityLevel"));

    }
    void SetBlinker()
    {
        // Loops a punch on the play button forever after a 1.5 s delay; ShowMenu schedules this 3
        // s after the menu appears.
        iTween.PunchScale(startgame, iTween.Hash("x", 0.35f, "y", 0.35f, "looptype", iTween.LoopType.loop, "delay", 1.5f, "time", 2));

    }

    void RestoreImg()
    {
        SetAlpha(title.GetComponent<Image>(), 1);
    }
    void SetAlpha(Image img, float val)
    {
        // Color is a struct, so a copy is changed and written back; setting the alpha on img.color
        // directly would not compile.
        Color c = img.color;
        c.a = val;
        img.color = c;
    }

    void Update()

    {

        // Prints a marker when S is pressed, with no other effect.
        if (UnityEngine.Input.GetKeyDown(KeyCode.S))
        {
            print("SSSSS");
        }

    }

    public void OnPlayClick()
    {
        iTween.PunchScale(startgame, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.5f));
        iTween.ScaleFrom(ThemeSelection, iTween.Hash("x", 0, "y", 0, "time", 0.5f));
        mpage.SetActive(false);
        setpage.SetActive(false);
        loading.SetActive(true);
        // GameScene loads CharSelection 0.1 s later, after the loading overlay has been turned on.
        Invoke("GameScene", 0.1f);
    }


    public void ThemeSelectionOn()
    {
        ThemeSelection.SetActive(true);
    }
    public void GameScene()
    {
        SceneManager.LoadScene("CharSelection");
        
    }

    public void CityThemeButton()
    {
        loading.SetActive(true);
        // LoadScene finishes in the next frame, so the line after it still runs in this scene.
        SceneManager.LoadScene("URGame");
        ThemeSelection.SetActive(false);

    }
    public void AvatarThemeButton()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("Avatar1");
        ThemeSelection.SetActive(false);

    }
    void StartGame()
    {
        loading.SetActive(true);
        SceneManager.LoadScene("URGame");
    }

    public void OnSettingsClick()
    {
        mpage.SetActive(false);
        setpage.SetActive(true);
        GameAnalytics.NewDesignEvent("MENU:settings");
    }
    public void newSettingsClick()
    {
        mpage.SetActive(false);
    }

    public void OnHomeClick()
    {
        // Returns to the main page and hides every overlay the other buttons can open.
        mpage.SetActive(true);
        setpage.SetActive(false);
        storeblackbg.SetActive(false);
        storepage.SetActive(false);
        helppage.SetActive(false);
        helpblackbg.SetActive(false);
        if (ThemeSelection.activeInHierarchy)
        {
            ThemeSelection.SetActive(false);
        }

    }
    public void NoAdsClick()
    {
    }
    public void Onunlockallclick()
    {
    }
    public void OnMoreGamesClick()
    {
        if (AdsManager.Instance)
            AdsManager.Instance.ShowMoreGames();
        GameAnalytics.NewDesignEvent("MENU:moregames");
    }
  

    public void Audio_Click()
    {
    }
    

    public void ClaimButtonClick()
    {
        DailyBonusManager.obj.dailyBonusON = false;
        DailyBonusManager.obj.dailyBonusPopup.SetActive(false);
        ShowMenu();
       
        // Day 1 to 6 map to dailyCoins[0] to [5], and day 7 and above to [6]; e.g. day 3 credits
        // dailyCoins[2]. A day below 1 credits nothing, though the popup is still closed and the
        // menu shown.
        if (DailyBonusManager.obj.day == 1)
        {
            GameManager.AddCash(dailyCoins[0]);
            // The toast needs AdsManager; the cash is added either way.
            if (AdsManager.Instance) AdsManager.Instance.ShowToast(dailyCoins[0] + " Cash Added Successfully");
        }
        else if (DailyBonusManager.obj.day == 2)
        {
            GameManager.AddCash(dailyCoins[1]);
            if (AdsManager.Instance) AdsManager.Instance.ShowToast(dailyCoins[1] + " Cash Added Successfully");
        }
        else if (DailyBonusManager.obj.day == 3)
        {
            GameManager.AddCash(dailyCoins[2]);
            if (AdsManager.Instance) AdsManager.Instance.ShowToast(dailyCoins[2] + " Cash Added Successfully");
        }
        else if (DailyBonusManager.obj.day == 4)
        {
            GameManager.AddCash(dailyCoins[3]);
            if (AdsManager.Instance) AdsManager.Instance.ShowToast(dailyCoins[3] + " Cash Added Successfully");
        }
        else if (DailyBonusManager.obj.day == 5)
        {
            GameManager.AddCash(dailyCoins[4]);
            if (AdsManager.Instance) AdsManager.Instance.ShowToast(dailyCoins[4] + " Cash Added Successfully");
        }
        else if (DailyBonusManager.obj.day == 6)
        {
            GameManager.AddCash(dailyCoins[5]);
            if (AdsManager.Instance) AdsManager.Instance.ShowToast(dailyCoins[5] + " Cash Added Successfully");
        }
        else if (DailyBonusManager.obj.day >= 7)
        {
            GameManager.AddCash(dailyCoins[6]);
            if (AdsManager.Instance) AdsManager.Instance.ShowToast(dailyCoins[6] + " Cash Added Successfully");
        }
    }

    public void ShowMenu()
    {
        mpage.SetActive(true);

        // The title scales in at 0.5 s; the bottom buttons then slide up from y -115 at 1.3, 1.5,
        // 1.7, 1.9 and 2.1 s so they arrive one after another, each also scaling in from zero.
        iTween.ScaleFrom(title, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeInOutBounce,
            "delay", 0.5f));
        iTween.MoveFrom(moregames, iTween.Hash("y", -115, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack,
            "delay", 1.3f));
        iTween.ScaleFrom(moregames, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));

        iTween.MoveFrom(helpbtn, iTween.Hash("y", -115, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack,
            "delay", 1.5f));
        iTween.ScaleFrom(helpbtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));

        iTween.MoveFrom(storebtn, iTween.Hash("y", -115, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack,
            "delay", 1.7f));
        iTween.ScaleFrom(storebtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));

        iTween.MoveFrom(noadsbtn, iTween.Hash("y", -115, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack,
            "delay", 1.9f));
        iTween.ScaleFrom(noadsbtn, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));

        iTween.MoveFrom(settings, iTween.Hash("y", -115, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack,
            "delay", 2.1f));
        iTween.ScaleFrom(settings, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));

        // The two top buttons drop in together from y 1000 at 2.3 s.
        iTween.MoveFrom(AchBtn ,iTween.Hash("y", 1000, "time", 0.5f, "easeType",iTween.EaseType.easeOutBack,
            "delay", 2.3f));
        iTween.ScaleFrom(AchBtn, iTween.Hash("x", 0, "y", 0,"time", 0.2f, "easeType", iTween.EaseType.easeOutBounce));
        iTween.MoveFrom(LdbBnt, iTween.Hash("y",1000, "time", 0.5f, "easeType",iTween.EaseType.easeOutBack,
        "delay",2.3f));
        iTween.ScaleFrom(LdbBnt, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType",iTween.EaseType.easeOutBounce));
        
        // The play button scales in at 0.9 s, and its looping punch starts 3 s after this call
        // through SetBlinker.
        iTween.ScaleFrom(startgame, iTween.Hash("x", 0, "y", 0, "time", 0.2f, "easeType", iTween.EaseType.easeOutBounce , "delay" , 0.9f));
        Invoke("SetBlinker", 3f);
        moveCameraAction();
    }

    public void Ach()
    {
        // Forwards to PlayGameServicesHandler and logs a GameAnalytics design event, as Ldb does.
        PlayGameServicesHandler.Instance.ShowAcheivements();
        GameAnalytics.NewDesignEvent("MENU:Ach");
    }
    public void Ldb()
    {
        PlayGameServicesHandler.Instance.ShowLeaderBoard();
        GameAnalytics.NewDesignEvent("MENU:Ldb");
    }

    //	Menu Native Share
    public void MenuFbShare()
    {
        // Builds an Android ACTION_SEND intent for plain text with the subject and body fields as
        // extras, pinned by setPackage to one app, and starts it from Unity's current activity;
        // these JNI calls need an Android player.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");

        intentObject.Call<AndroidJavaObject>("setPackage", "com.facebook.katana");


        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
        GameAnalytics.NewDesignEvent("MENU:fbshare");
    }




    public void SoundSpriteUpdate()
    {
    }
}
