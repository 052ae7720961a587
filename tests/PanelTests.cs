/*
 * Exercises the in-game panels reached after pressing Play: the pig gift, the online-time rewards,
 * free gems after an ad, moving between screens, ads on store visits, quitting, the settings rate
 * table, and the more-games and policy buttons. A stored star count keeps the one-minute rate
 * prompt away, which the pig and online-reward tests rely on because they run past the minute. Gem
 * totals are traced from the starting 100. Advertisement.Result and the RemoveAds key are switched
 * to steer the ad paths.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class PanelTests : Play
{
    [Fact]
    public void The_pig_comes_each_minute_and_pays_a_gift_and_twice_more_after_an_ad ()
    {
        PlayerPrefs.SetInt (Game_Play_Control.Key_Star, 5);
        GamePlay ("wait 59");
        // At 59 seconds the pig's animator has no state yet. At the minute it enters Spawn.
        Assert.Null (Player.Pig.GetComponent<Animator> ().state);
        Run ("wait 1");
        Assert.Equal ("Spawn", Player.Pig.GetComponent<Animator> ().state);
        double gem = Player.Gem, coin = Player.coin;
        Run ("send Player Press_Pig");
        Assert.True (Active ("Give_Gift"));
        Assert.False (Player.Fight);
        // The gift is either 5 gems or 100 coins, and the visible gem logo tells which, so the
        // asserts branch on it.
        bool gems = Active ("Logo_Gem");
        Assert.Equal (gems ? "+5" : "+100", Text ("Reward_txt"));
        Assert.Equal (gems ? gem + 5 : gem, Player.Gem);
        // x2_Gift closes the panel, resumes the fight and pays the gift twice more: gems go from
        // +5 to +15, or coins from +100 to about +300.
        Run ("send Player x2_Gift");
        Assert.False (Active ("Give_Gift"));
        Assert.True (Player.Fight);
        Assert.Equal (gems ? gem + 15 : gem, Player.Gem);
        // Hits and enemies may still move the coins a little in these two frames.
        Assert.InRange (Player.coin - coin, gems ? -5 : 295, gems ? 5 : 305);
        // Pressing the pig and then Exit also closes the gift panel and resumes the fight.
        Run ("send Player Press_Pig", "send Player Exit");
        Assert.False (Active ("Give_Gift"));
        Assert.True (Player.Fight);
    }

    [Fact]
    public void Online_rewards_pay_once_a_day_after_their_minutes ()
    {
        PlayerPrefs.SetInt (Game_Play_Control.Key_Star, 5);
        // Claim5 before five minutes pays nothing, so gems stay at 100 while the panel stays open
        // and the fight stays paused.
        GamePlay ("send Game_Play_Control Online_Reward Panel_Reward", "send Game_Play_Control Claim5");
        Assert.True (Active ("Panel_Reward"));
        Assert.False (Player.Fight);
        Assert.Equal (100, Player.Gem);
        // After 300 seconds the first Claim5 adds 10 gems (100 to 110). The second adds nothing
        // because the claim flag is now 1.
        Run ("wait 300", "send Game_Play_Control Claim5", "send Game_Play_Control Claim5");
        Assert.Equal (110, Player.Gem);
        Assert.Equal (1, PlayerPrefs.GetInt (Game_Play_Control.Key_5M));
        Assert.Equal ("Claimed", Text ("Claim_5M"));
        Assert.True (Active ("Finish_5M"));
        Assert.Contains ("[analytics] OnlineTime 5 minute", Output);
        // Claim10 and the two x2reward presses together add 10 gems, from 110 to 120.
        Run ("send Game_Play_Control Claim10", "send Game_Play_Control x2reward", "send Game_Play_Control x2reward");
        Assert.Equal (120, Player.Gem);
        // After an hour the reached claims still show and pay.
        Run ("wait 3300", "send Game_Play_Control Claim15");
        // Claim15 adds 20 gems (120 to 140), and the 20-minute claim shows Collect.
        Assert.Equal (140, Player.Gem);
        Assert.Equal ("Collect", Text ("Claim20_txt"));
        Assert.True (Active ("Claim20"));
        Run ("send Game_Play_Control ExitOnline_Reward Panel_Reward");
        Assert.False (Active ("Panel_Reward"));
        Assert.True (Player.Fight);
        // A new session on the same day keeps the five-minute flag, so Claim5 pays nothing and
        // Finish_5M shows.
        GamePlay ("send Game_Play_Control Online_Reward Panel_Reward", "wait 300", "send Game_Play_Control Claim5");
        Assert.Equal (140, Player.Gem);
        Assert.True (Active ("Finish_5M"));
    }

    [Fact]
    public void Free_gems_after_an_ad ()
    {
        // A shown ad adds 20 gems and logs the analytics event, and time and the fight are back to
        // normal afterwards.
        GamePlay ("send Game_Play_Control FreeGem");
        Assert.Equal (120, Player.Gem);
        Assert.Equal (1, Time.timeScale);
        Assert.True (Player.Fight);
        Assert.Contains ("[analytics] Ads Free Ruby", Output);
        // A failed ad pays nothing but still leaves time running and the fight on.
        Advertisement.Result = ShowResult.Failed;
        Run ("send Game_Play_Control FreeGem");
        Assert.Equal (120, Player.Gem);
        Assert.Equal (1, Time.timeScale);
        Assert.True (Player.Fight);
    }

    [Fact]
    public void Navigation_between_the_screens ()
    {
        GamePlay ("send Game_Play_Control Store");
        Assert.Equal ("Store", Host.SceneName);
        // Exit from Store, Setting or Mission returns to GamePlay, as the last step shows.
        Run ("send MenuStore Exit", "send Game_Play_Control Setting");
        Assert.Equal ("Setting", Host.SceneName);
        Run ("send Game_Play_Control Exit", "send Game_Play_Control Mission");
        Assert.Equal ("Mission", Host.SceneName);
        Run ("send Game_Play_Control Exit");
        Assert.Equal ("GamePlay", Host.SceneName);
    }

    [Fact]
    public void The_store_shows_an_ad_now_and_then_unless_ads_are_removed ()
    {
        GamePlay ();
        // Thirty store visits are expected to show at least one video ad while ads are on.
        for (int i = 0; i < 30; i++) {
            Run ("send Game_Play_Control Store", "send MenuStore Exit");
        }
        Assert.Contains ("[ad] show video", Output);
        PlayerPrefs.SetInt ("RemoveAds", 1);
        GamePlay ();
        // With RemoveAds set, the number of ad lines must not grow over thirty more visits. Split
        // length is the count plus one on both sides.
        int ads = Output.Split ("[ad] show video").Length;
        for (int i = 0; i < 30; i++) {
            Run ("send Game_Play_Control Store", "send MenuStore Exit");
        }
        Assert.Equal (ads, Output.Split ("[ad] show video").Length);
    }

    [Fact]
    public void Escape_asks_to_quit ()
    {
        GamePlay ("key Escape");
        Assert.True (Active ("Quit"));
        // Not_Exit closes the quit panel and resumes the fight, while Exit_Game prints the quit
        // line and sets HasQuit.
        Run ("send Player Not_Exit");
        Assert.False (Active ("Quit"));
        Assert.True (Player.Fight);
        Run ("key Escape", "send Player Exit_Game");
        Assert.Contains ("[quit]", Output);
        Assert.True (Application.HasQuit);
    }

    [Fact]
    public void The_rate_table_shows_and_saves_the_stars ()
    {
        PlayerPrefs.SetInt (Game_Play_Control.Key_Star, 2);
        GamePlay ("send Game_Play_Control Setting", "send Game_Play_Control Rate Rate_Table");
        var control = Find ("Game_Play_Control").GetComponent<Game_Play_Control> ();
        Assert.True (Active ("Rate_Table"));
        // Two stored stars show as two selected sprites followed by three unselected.
        Assert.Equal (new[] { "Select", "Select", "Unselect", "Unselect", "Unselect" }, System.Array.ConvertAll (control.Stars, s => s.image.sprite.name));
        // Rating 3 saves the stars without opening a store page. Rating 5 opens one and shows the
        // thanks table, and Exit_Rate hides both.
        Run ("send Game_Play_Control Rate_Star 3");
        Assert.Equal (3, PlayerPrefs.GetInt (Game_Play_Control.Key_Star));
        Assert.Equal ("Select", control.Stars[2].image.sprite.name);
        Assert.DoesNotContain ("[url]", Output);
        Run ("send Game_Play_Control Rate_Star 5");
        Assert.Contains ("[url] https://play.google.com/store/apps/details?id=", Output);
        Assert.True (Active ("Thank_tb"));
        Run ("send Game_Play_Control Exit_Rate Rate_Table");
        Assert.False (Active ("Rate_Table") || Active ("Thank_tb"));
    }

    [Fact]
    public void More_games_opens_a_store_page_and_policy_clicks ()
    {
        GamePlay ("send Game_Play_Control Setting", "send Game_Play_Control More_Game");
        Assert.Contains ("[url] https://play.google.com/store/apps/details?id=", Output);
        // Comparing click_07 counts before and after shows that Policy plays one click while sound
        // is on. ScreenTests checks the muted case.
        int clicks = Output.Split ("click_07").Length;
        Run ("send Game_Play_Control Policy");
        Assert.Equal (clicks + 1, Output.Split ("click_07").Length);
    }
}
