/*
 * Drives the menu scene and the object kept across scenes through a scripted session. Each test
 * seeds PlayerPrefs, calls Session.Start, feeds command lines through Run, and then reads the
 * captured console output, the host's current scene and named objects. The first two tests cover
 * launch: on a new day it clears the mode, ad power and five-minute claim and rewrites the check
 * day, but on a matching day it keeps the claim. The rest cover the Play button, the loading bar,
 * the online timer, the rate prompt, the CallRate prefabs and the kept Manager object.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Builds the check day the game is expected to store: UTC day, month and year joined by
    /// slashes with no zero padding.
    /// </summary>
    static string Today => DateTime.UtcNow.Day + "/" + DateTime.UtcNow.Month + "/" + DateTime.UtcNow.Year;

    [Fact]
    public void Launch_resets_mode_boosts_and_a_new_days_claims ()
    {
        // These values are non-zero so the asserts can show that launch clears them. No check day
        // is stored, so launch treats this as a new day.
        PlayerPrefs.SetInt (Game_Play_Control.Key_Mode, 1);
        PlayerPrefs.SetInt (MainGame.Key_AdsPower, 5);
        PlayerPrefs.SetInt (Game_Play_Control.Key_5M, 1);
        Session.Start ();
        Assert.Contains ("[ad] initialize", Output);
        Assert.Contains ("[analytics] Level 0", Output);
        Assert.Equal (0, PlayerPrefs.GetInt (Game_Play_Control.Key_Mode));
        Assert.Equal (0, PlayerPrefs.GetInt (MainGame.Key_AdsPower));
        Assert.Equal (0, PlayerPrefs.GetInt (Game_Play_Control.Key_5M));
        Assert.Equal (Today, PlayerPrefs.GetString (MainGame.Key_CheckDay));
    }

    [Fact]
    public void Claims_stay_on_the_same_day_and_level_10_logs_nothing ()
    {
        // Storing today's check day makes launch see the same day, so the five-minute claim flag
        // must survive.
        PlayerPrefs.SetString (MainGame.Key_CheckDay, Today);
        PlayerPrefs.SetInt (Game_Play_Control.Key_5M, 1);
        // With a saved level of 10 no analytics level line is printed, whereas the first test,
        // with no level stored, logs Level 0.
        PlayerPrefs.SetInt (Database_Script.Key_Level, 10);
        Session.Start ();
        Assert.Equal (1, PlayerPrefs.GetInt (Game_Play_Control.Key_5M));
        Assert.DoesNotContain ("[analytics] Level", Output);
    }

    [Fact]
    public void Play_clicks_and_loads_GamePlay ()
    {
        Session.Start ();
        Run ("send MainGame Play");
        // Carriage returns are stripped so the click sound and the scene load match as two
        // adjacent lines whatever the newline style.
        Assert.Contains ("[sound] play ui_button_simple_click_07\n[scene] GamePlay", Output.Replace ("\r", ""));
        Assert.Equal ("GamePlay", Host.SceneName);
    }

    [Fact]
    public void Loading_bar_loads_scene_1_on_the_fifth_event ()
    {
        Session.Start ();
        // Four TranScene events leave the menu in place, and the fifth loads GamePlay.
        Run ("send Loading TranScene", "send Loading TranScene", "send Loading TranScene", "send Loading TranScene");
        Assert.Equal ("Menu", Host.SceneName);
        Run ("send Loading TranScene");
        Assert.Equal ("GamePlay", Host.SceneName);
    }

    [Fact]
    public void Online_timer_counts_and_shows_collect_after_five_minutes ()
    {
        // After 65 seconds the timer reads 00:01:0x. After 240 more seconds it passes five
        // minutes, and only the five-minute claim turns to Collect, with the Signal marker
        // showing.
        GamePlay ("wait 65");
        Assert.StartsWith ("Online Times: 00:01:0", Text ("OnlineTime_txt"));
        Assert.False (Active ("Claim5"));
        Run ("send Game_Play_Control Online_Reward Panel_Reward", "wait 240");
        Assert.StartsWith ("Online Times: 00:05:", Text ("OnlineTime_txt"));
        Assert.True (Active ("Claim5"));
        Assert.Equal ("Collect", Text ("Claim5_txt"));
        Assert.True (Active ("Signal"));
        Assert.False (Active ("Claim10"));
    }

    [Fact]
    public void Rate_prompt_after_a_minute_pauses_the_fight_and_rating_4_opens_the_store ()
    {
        // At 59 seconds the minute has not passed, so no prompt shows yet. Two more seconds cross
        // it.
        GamePlay ("wait 59");
        Assert.False (Active ("Rate"));
        Run ("wait 2");
        Assert.True (Active ("Rate"));
        // The prompt freezes time and stops the fight until Exit_Rate restores both.
        Assert.Equal (0, Time.timeScale);
        Assert.False (Player.Fight);
        Run ("send Manager Rate_Star 4");
        Assert.Equal (4, PlayerPrefs.GetInt (Game_Play_Control.Key_Star));
        Assert.Contains ("[url] https://play.google.com/store/apps/details?id=", Output);
        Assert.True (Active ("Thank_tb"));
        var stars = Find ("Manager").GetComponent<RateController> ().Stars;
        // A four-star rating selects star indexes 0 to 3 and leaves index 4 unselected.
        Assert.Equal ("Select", stars[3].image.sprite.name);
        Assert.Equal ("Unselect", stars[4].image.sprite.name);
        Run ("send Manager Exit_Rate Rate");
        Assert.False (Active ("Rate"));
        Assert.Equal (1, Time.timeScale);
        Assert.True (Player.Fight);
    }

    [Fact]
    public void Rated_players_get_no_prompt_and_3_stars_open_nothing ()
    {
        // Any stored star count marks the player as rated, so no prompt comes at 61 seconds. A
        // 3-star rating opens no store page and no thanks table.
        PlayerPrefs.SetInt (Game_Play_Control.Key_Star, 2);
        Session.Start ();
        Run ("wait 61");
        Assert.False (Active ("Rate"));
        Run ("send Manager Rate_Star 3");
        Assert.DoesNotContain ("[url]", Output);
        Assert.False (Active ("Thank_tb"));
    }

    [Fact]
    public void CallRate_1_creates_hc_and_others_vc ()
    {
        Session.Start ();
        // CallRate with 1 instantiates one hc clone, and with 0 one vc clone.
        Run ("send Manager CallRate 1");
        Assert.Equal (1, Count ("hc(Clone)"));
        Run ("send Manager CallRate 0");
        Assert.Equal (1, Count ("vc(Clone)"));
    }

    [Fact]
    public void The_kept_object_survives_scene_loads ()
    {
        Session.Start ();
        GameObject manager = Find ("Manager");
        // Moving to GamePlay and then Setting must keep the same Manager instance with its three
        // components, while the menu's MainGame object is gone.
        Run ("send MainGame Play", "send Game_Play_Control Setting");
        Assert.True (manager);
        Assert.Same (manager, Find ("Manager"));
        Assert.True (manager.GetComponent<Particle> () && manager.GetComponent<RateController> () && manager.GetComponent<RateGameCallColtrol> ());
        Assert.Null (Find ("MainGame"));
    }
}
