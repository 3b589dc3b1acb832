/*
 * ShowLF activates lfObj and hides the controls canvas. It then sends a GameAnalytics Fail
 * progression named "Ramp" plus the saved SelectedRamp, for example Ramp3.
 */
using UnityEngine;
using GameAnalyticsSDK;

public class NewLfManager : MonoBehaviour
{
    public static NewLfManager inst;
    public GameObject lfObj;
    public GameObject controlsCanvas;

    void Awake()
    {
        inst = this;
    }

    public void ShowLF()
    {
        lfObj.SetActive(true);
        controlsCanvas.SetActive(false);
        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Ramp" + PlayerPrefs.GetInt("SelectedRamp"));
    }
}
