using System;
using UnityEngine;

/// <summary>
/// Decides in Awake, before Menu's Awake reads it, whether today's bonus is pending. Menu's
/// ClaimButtonClick pays it.
/// </summary>
public class DailyBonusManager : MonoBehaviour
{
    public static DailyBonusManager obj;
    public bool dailyBonusON;
    public GameObject dailyBonusPopup;
    public int day;

    void Awake()
    {
        obj = this;
        string today = DateTime.Today.ToString("yyyy-MM-dd");
        string last = PlayerPrefs.GetString("DailyBonusDate");
        dailyBonusON = last != today;
        if (dailyBonusON)
        {
            // Consecutive days count up; a missed day starts again at 1.
            day = last == DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") ? PlayerPrefs.GetInt("DailyBonusDay") + 1 : 1;
            PlayerPrefs.SetString("DailyBonusDate", today);
            PlayerPrefs.SetInt("DailyBonusDay", day);
        }
        dailyBonusPopup.SetActive(dailyBonusON);
    }
}
