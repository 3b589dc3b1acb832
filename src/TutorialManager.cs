using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public static TutorialManager inst;
    public GameObject hints;

    void Awake()
    {
        inst = this;
    }

    /// <summary>
    /// The player drives off: the hints hide and the tutorial is done. The ramp count and the
    /// selected ramp start at 1, as the level scripts index them with the value - 1.
    /// </summary>
    public void MakecontrolsFalse()
    {
        hints.SetActive(false);
        PlayerPrefs.SetInt("IsTutorialDone", 1);
        if (!PlayerPrefs.HasKey("TotalRampsUnlocked"))
        {
            PlayerPrefs.SetInt("TotalRampsUnlocked", 1);
        }
        if (!PlayerPrefs.HasKey("SelectedRamp"))
        {
            PlayerPrefs.SetInt("SelectedRamp", 1);
        }
    }
}
