using UnityEngine;

/// <summary>
/// The vehicle lock: the share button stands in place of the drive button until the player has
/// shared or bought every vehicle.
/// </summary>
public class PurchaseChecr : MonoBehaviour
{
    /// <summary>
    /// The name of the vehicle in view, or empty; RCC_EnterExitPlayer sets it every frame.
    /// </summary>
    public static string vname;
    public static PurchaseChecr obj;
    public GameObject sharebtn;
    public GameObject drivebutton;

    void Awake()
    {
        obj = this;
    }

    void Start()
    {
        CheckLock();
    }

    public void CheckLock()
    {
        if (PlayerPrefs.GetInt("SharedFB") == 1 || PlayerPrefs.GetInt("AllVehiclesUnlocked") == 1)
        {
            sharebtn.SetActive(false);
            drivebutton.SetActive(true);
        }
    }
}
