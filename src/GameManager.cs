using UnityEngine;

/// <summary>
/// Game-wide state: the vehicle last driven, the replay flag and the saved cash balance.
/// </summary>
public static class GameManager
{
    public static string SelectedVehicle;
    public static bool replay;

    public static void AddCash(int amount)
    {
        PlayerPrefs.SetInt("UltraRampAvailCash", GetAvailableCash() + amount);
    }

    public static int GetAvailableCash()
    {
        return PlayerPrefs.GetInt("UltraRampAvailCash");
    }
}
