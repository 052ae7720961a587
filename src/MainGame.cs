/*
 * Runs the main menu's start-up. It initializes Unity Ads, clears the mode and ad flags, resets
 * the five online-reward claim flags when the UTC day changes, and logs an analytics event for
 * early levels. Its static keys are shared PlayerPrefs names that other screens also read, such as
 * Key_Sound.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Firebase.Analytics;
public class MainGame : MonoBehaviour
{
    public static string Key_AdsPower = "Key_AdsPower";
    public static string Key_AdsSpeed = "Key_AdsSpeed";
    public static string Key_AdsAuto = "Key_AdsAuto";
    public static string Key_CheckDay = "Key_CheckDay";
    public static string Key_Mission = "Key_Mission";
    public static string Key_Sound = "Key_Sound";
    public static string Key_Music = "Key_Music";
    public static string Ads_Power = "Ads Power";
    public static string Ads_Speed = "Ads Speed";
    public static string Ads_AUTO = "Ads AUTO";
    public static string Ads_Ruby = "Ads Free Ruby";
    public static string Ads_Total = "Total Ads";
    public static string Ads_PigReward = "Ads PigReward";
    public static string Ads_PowerNot = "Ads Power Fail";
    public static string Ads_SpeedNot = "Ads Speed  Fail";
    public static string Ads_AUTONot= "Ads Auto  Fail";
    public static string Ads_RubyNot = "Ads Free Ruby Fail";
    public static string Ads_TotalNot = "Total Ads Fail";
    /// <summary>
    /// Level and OnlineTime end with a space so that a number appended to them reads as a separate
    /// word.
    /// </summary>
    public static string Level = "Level ";
    public static string OnlineTime = "OnlineTime ";

    

    void Start()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        // These flags are reset on every Start, so mode and ad boosts never carry over into a
        // fresh load of this scene.
        PlayerPrefs.SetInt(Game_Play_Control.Key_Mode,0);
        PlayerPrefs.SetInt(Key_AdsPower, 0);
        PlayerPrefs.SetInt(Key_AdsSpeed, 0);
        PlayerPrefs.SetInt(Key_AdsAuto, 0);
        // The stamp is the UTC day, month and year joined by slashes without zero padding; any
        // mismatch with the stored value counts as a new day and clears the claim flags.
        if(PlayerPrefs.GetString(Key_CheckDay) != System.DateTime.UtcNow.Day + "/" + System.DateTime.UtcNow.Month + "/" + System.DateTime.UtcNow.Year)
        {
            PlayerPrefs.SetString(Key_CheckDay,System.DateTime.UtcNow.Day + "/" + System.DateTime.UtcNow.Month + "/" + System.DateTime.UtcNow.Year);
            PlayerPrefs.SetInt(Game_Play_Control.Key_5M, 0);
            PlayerPrefs.SetInt(Game_Play_Control.Key_10M, 0);
            PlayerPrefs.SetInt(Game_Play_Control.Key_15M, 0);
            PlayerPrefs.SetInt(Game_Play_Control.Key_20M, 0);
            PlayerPrefs.SetInt(Game_Play_Control.Key_30M, 0);
        }
        // Only levels below 10 are logged; the event name is Level plus the number, e.g. level 3
        // logs "Level 3".
        if(PlayerPrefs.GetInt(Database_Script.Key_Level) < 10)
        {
            FirebaseAnalytics.LogEvent(Level + PlayerPrefs.GetInt(Database_Script.Key_Level));
        }
    }

    public void Play()
    {
        // The click sound plays only when the stored Key_Sound value is 0.
        if (PlayerPrefs.GetInt(Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        SceneManager.LoadScene("GamePlay");
    }
}
