using UnityEngine;

/// <summary>
/// The offer to skip level 6 after the 8th fall in its save-me zones.
/// </summary>
public class SkipLevelManager : MonoBehaviour
{
    public static SkipLevelManager inst;
    public GameObject skipLevel6Obj;

    void Awake()
    {
        inst = this;
    }

    public void ShowLevel6Skip()
    {
        skipLevel6Obj.SetActive(true);
    }

    public void ButtonActions(string clickedButton)
    {
        if (clickedButton == "SkipLevel6")
        {
            AdsManager.Instance.ShowRewardedVideo(RewardType.skipLevel6);
        }

        // Closing ends the try as a failed level.
        if (clickedButton == "CloseSkipLevel6")
        {
            skipLevel6Obj.SetActive(false);
            PlayerPrefs.SetInt("IsFailed", 1);
            unlockmanager.inst.Show();
        }
    }

    /// <summary>
    /// The video was watched: the save-me zones stop counting and the next ramp starts, as a paid
    /// unlock does.
    /// </summary>
    public void SkipLevel6()
    {
        skipLevel6Obj.SetActive(false);
        PlayerPrefs.SetInt("isSkippedLevel6", 1);
        unlockmanager.inst.PurchaseSuccess();
    }
}
