/*
 * Drives whole boss fights through scripted command lines ("send", "tap", "click", "wait") run by
 * the Play base, then checks saved PlayerPrefs, active objects, printed sound, ad and analytics
 * lines, and the state of the player and the boss. Each test seeds PlayerPrefs first, then starts
 * with Fight or GamePlay, and later Run calls go on in that same session. Advertisement.Result is
 * shared state that a test sets before the ads it should affect.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class FightTests : Play
{
    // From GamePlay through the Store's Boss tab into the fight with the current boss.
    static void Fight (params string[] lines)
    {
        // The boss name is one more than the saved Key_Boss index: a save of 0 opens Boss_1, and a
        // save of 9 opens Boss_10.
        GamePlay ("send Game_Play_Control Store", "send MenuStore Boss_SL", "send Boss_" + (PlayerPrefs.GetInt (Database_Script.Key_Boss) + 1) + " Fighting");
        Run (lines);
    }

    [Fact]
    public void The_boss_fight_counts_down_then_is_won_by_enough_hits ()
    {
        // The countdown takes about four seconds in all. After one second the fight UI is up and
        // the tap has fired no bullet; after 3.1 more the fight is on. Later tests wait 4.2 to get
        // past it in one step.
        Fight ("tap", "wait 1");
        Assert.Equal (1, PlayerPrefs.GetInt (Game_Play_Control.Key_Mode));
        Assert.Contains ("[sound] play River", Output);
        Assert.True (Active ("Fighting") && Active ("Start_Fight") && Active ("Health_Ui"));
        Assert.Equal (0, Count ("Bullet_1(Clone)"));
        Run ("wait 3.1");
        Assert.True (Player.Fight);
        Assert.Equal ("attack", Find ("Boss_1").GetComponent<Animator> ().state);
        // Ten taps leave 10 to 20 of the boss's 30 health, and the range allows for critical hits.
        // The bar shows health over 30, so 15 gives 0.5. No side enemies come while the fight
        // runs.
        Run ("tap 10", "wait 1");
        Assert.InRange (Boss_info.Instance.Health, 10, 20);
        Assert.Equal (Boss_info.Instance.Health / 30, Boss_info.Instance.Life_Bar.fillAmount, 3);
        Assert.Equal (0, Count ("Enemy(Clone)"));
        Run ("tap 20", "wait 1");
        Assert.True (Active ("Win") && Active ("Status_Game"));
        Assert.False (Player.Fight);
        Assert.Contains ("[sound] play 10_bgm_win", Output);
        Assert.Contains ("[ad] show video", Output);
    }

    [Fact]
    public void A_critical_hit_takes_double_health_and_RemoveAds_skips_the_win_ad ()
    {
        // Key_ItemCritical 99 makes each hit here take 2, so one tap leaves 28 of 30, and 14 more
        // taps take the other 28.
        PlayerPrefs.SetInt (Item_Status.Key_ItemCritical, 99);
        PlayerPrefs.SetInt ("RemoveAds", 1);
        Fight ("wait 4.2", "tap", "wait 1");
        Assert.Equal (28, Boss_info.Instance.Health);
        Run ("tap 14", "wait 1");
        Assert.True (Active ("Win"));
        Assert.DoesNotContain ("[ad] show video", Output);
    }

    [Fact]
    public void Boss_bullets_take_the_players_health_and_a_hit_at_zero_loses ()
    {
        // Each boss shot, given two seconds to land, takes 2 of the player's 10 health: 8 shows as
        // 0.8, four more shots reach 0, and only a sixth shot, at 0, brings up Lose.
        Fight ("wait 4.2", "send Boss_1 Shoot", "wait 2");
        Assert.Equal (8, Player.Health);
        Assert.Equal (0.8f, Player.Life_bar.fillAmount, 3);
        for (int i = 0; i < 4; i++) {
            Run ("send Boss_1 Shoot", "wait 2");
        }
        Assert.Equal (0, Player.Health);
        Assert.False (Active ("Lose"));
        Run ("send Boss_1 Shoot", "wait 2");
        Assert.True (Active ("Lose"));
        Assert.Contains ("[sound] play 11_bgm_lose", Output);
    }

    [Fact]
    public void Winning_moves_on_to_the_next_boss_in_coin_mode ()
    {
        // Stop_Game freezes the game with timeScale 0, and Win_Game sets it back to 1. Win_Game
        // also refills the 8 health the one boss shot left, moves on to Boss_2 and returns to coin
        // mode.
        Fight ("wait 4.2", "send Boss_1 Shoot", "wait 2", "tap 30", "wait 1", "send Win Stop_Game");
        Assert.Equal (0, Time.timeScale);
        Run ("send Win Win_Game");
        Assert.Equal (1, PlayerPrefs.GetInt (Database_Script.Key_Boss));
        Assert.Equal (0, PlayerPrefs.GetInt (Game_Play_Control.Key_Mode));
        Assert.True (Active ("Boss_2"));
        Assert.False (Active ("Boss_1") || Active ("Win"));
        Assert.Same (Find ("Boss_2").GetComponent<Boss_info> (), Boss_info.Instance);
        Assert.Equal (1, Time.timeScale);
        Assert.Equal (10, Player.Health);
        Assert.True (Player.Fight);
    }

    [Fact]
    public void The_last_boss_stays_the_last ()
    {
        PlayerPrefs.SetInt (Database_Script.Key_Boss, 9);
        // Three rounds of 100 taps are sent to beat Boss_10. Winning leaves the index at 9, so
        // Boss_10 comes back.
        Fight ("wait 4.2", "tap 100", "wait 1", "tap 100", "wait 1", "tap 100", "wait 1");
        Assert.True (Active ("Win"));
        Run ("send Win Win_Game");
        Assert.Equal (9, PlayerPrefs.GetInt (Database_Script.Key_Boss));
        Assert.True (Active ("Boss_10"));
        Run ("tap 100", "wait 1", "send Win Des");
        Assert.Null (Find ("Win"));
    }

    [Fact]
    public void Losing_goes_back_to_coin_mode_with_side_enemies ()
    {
        PlayerPrefs.SetInt (Game_Play_Control.Key_Star, 5);
        // The power boost starts before the fight, so its countdown runs through it. Six shots
        // take the 10 health to 0 and then reach Lose.
        GamePlay ("send Game_Play_Control x2_Power", "send Game_Play_Control Store", "send MenuStore Boss_SL", "send Boss_1 Fighting", "wait 4.2");
        for (int i = 0; i < 6; i++) {
            Run ("send Boss_1 Shoot", "wait 2");
        }
        int boost = PlayerPrefs.GetInt (MainGame.Key_AdsPower);
        Run ("send Lose Lose_Game", "wait 4.2");
        // The power boost running since the fight began goes on counting one a second.
        Assert.InRange (boost - PlayerPrefs.GetInt (MainGame.Key_AdsPower), 4, 5);
        Assert.Equal (0, PlayerPrefs.GetInt (Game_Play_Control.Key_Mode));
        Assert.True (Active ("Boss_1"));
        Assert.False (Active ("Lose") || Active ("Health_Ui"));
        Assert.Equal (10, Player.Health);
        Assert.Equal (1, Player.Life_bar.fillAmount);
        Assert.True (Boss_info.Instance.Count_Enemy > 0);
    }

    [Fact]
    public void Boost_ads_double_power_for_300_seconds ()
    {
        PlayerPrefs.SetInt (Game_Play_Control.Key_Star, 5);
        GamePlay ("send Game_Play_Control x2_Power");
        Assert.Equal (2, Player.Damage);
        Assert.Equal (2.1, Player.Coin_click, 3);
        Assert.Equal ("299", Player.X2Power_txt.text);
        Assert.Equal (1, Time.timeScale);
        Assert.Contains ("[analytics] Ads Power", Output);
        Run ("wait 298");
        Assert.Equal (2, Player.Damage);
        Run ("wait 2");
        Assert.Equal (1, Player.Damage);
        Assert.Equal ("0", Player.X2Power_txt.text);
    }

    [Fact]
    public void Speed_and_auto_boosts_and_a_failed_ad ()
    {
        PlayerPrefs.SetInt (Game_Play_Control.Key_Star, 5);
        GamePlay ("send Game_Play_Control x2_Speed", "send Game_Play_Control x2_Auto");
        // Both boosts act at once: bullet speed goes from 10 to 20 and the shot interval to 0.15
        // until the 300 seconds end.
        Assert.Equal (20, Player.Speed_Bullet);
        Assert.Equal (0.15f, Player.Time_Shoot);
        Assert.Equal ("299", Player.Auto_txt.text);
        Run ("wait 300");
        Assert.Equal (10, Player.Speed_Bullet);
        Assert.Equal (1.9f, Player.Time_Shoot, 3);
        // A failed ad logs two analytics lines and doubles nothing, and failed and skipped ads
        // both leave timeScale at 1.
        Advertisement.Result = ShowResult.Failed;
        Run ("send Game_Play_Control x2_Power");
        Assert.Contains ("[analytics] Ads Power Fail\n[analytics] Total Ads Fail", Output.Replace ("\r", ""));
        Assert.Equal (1, Player.Damage);
        Assert.Equal (1, Time.timeScale);
        Advertisement.Result = ShowResult.Skipped;
        Run ("send Game_Play_Control x2_Speed");
        Assert.Equal (1, Time.timeScale);
        Run ("send Game_Play_Control x2_Auto");
        Assert.Equal (1, Time.timeScale);
    }
}
