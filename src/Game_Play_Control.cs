/*
 * Handles the main game screen's buttons: scene changes, a star rating panel, rewarded-ad boosts,
 * an online-time reward panel and a free-gem ad. Each button first plays a click sound, but only
 * when the stored sound setting is 0. The ad methods pause the game with Time.timeScale = 0 and
 * pass a result callback; the boost and gem callbacks set it back to 1 and, for a finished ad,
 * write a stored counter or grant currency through Player_Script. Online reward claims add up in
 * Ruby_Reward, which x2reward pays a second time after an ad and ExitOnline_Reward clears.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System;

public class Game_Play_Control : MonoBehaviour
{
    //Key Save Value
    public static string Key_Mode="Key_Mode";
    //Value Time Recieve Point
    public static string Key_5M = "Key_5M";
    /// <summary>
    /// Like Key_5M, each of these PlayerPrefs keys holds 1 once its tier has been claimed; 0 or no
    /// value means unclaimed, which Online_Reward tests with &gt;= 1 and the Claim methods test
    /// with &lt;= 0.
    /// </summary>
    public static string Key_10M = "Key_10M";
    public static string Key_15M = "Key_15M";
    public static string Key_20M = "Key_20M";
    public static string Key_30M = "Key_30M";

    /// <summary>
    /// Rubies claimed from online-time tiers since the reward panel was last closed; x2reward
    /// grants this amount again after a finished ad and then zeroes it.
    /// </summary>
    public int Ruby_Reward;
    /// <summary>
    /// Saved star count from the rating panel; Rate fills this many star buttons.
    /// </summary>
    public static string Key_Star = "Key_star";
    /// <summary>
    /// Amount granted by HandleAdResultGem after a finished free-gem ad.
    /// </summary>
    public int Gem;

    //Set Value Panel Online Reward
    public GameObject Finish_5M;
    public GameObject Finish_10M;
    public GameObject Finish_15M;
    public GameObject Finish_20M;
    public GameObject Finish_30M;

    //Set Value Claim Reward
    public Text Claim_5M;
    public Text Claim_10M;
    public Text Claim_15M;
    public Text Claim_20M;
    public Text Claim_30M;

    //Set Value Star Rate
    public Button[] Stars;
    public Sprite Unselect;
    public Sprite Select;
    public GameObject Rate_tb;
    /// <summary>
    /// Shown after a rating of 4 or more and hidden by Exit_Rate.
    /// </summary>
    public GameObject Thank_tb;

    //Goto Panel Store
    public void Store()
    {
        // An absent key reads as 0, so the click sound plays until a nonzero sound setting is
        // stored.
        if (PlayerPrefs.GetInt(MainGame.Key_Sound)==0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
       
        // Range with integer bounds excludes the top, giving 0, 1 or 2, so the ad is requested on
        // about one visit in three, and never once RemoveAds is stored above 0.
        if (UnityEngine.Random.Range(0,3)==0 && PlayerPrefs.GetInt("RemoveAds") <= 0)
        {
            Advertisement.Show("video");
        }
        SceneManager.LoadScene("Store");
    }

    //Goto Panel Setting
    public void Setting()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
      
        SceneManager.LoadScene("Setting");
    }
    public void Exit()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        SceneManager.LoadScene("GamePlay");
    }
    //Open Table Rate
    public void Rate(GameObject Rate_tble)
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
       
        Rate_tble.SetActive(true);

        // A stored count N fills buttons 0 to N-1 with Select; for example, 3 with five buttons
        // gives three filled and two empty, and an unrated 0 leaves all of them empty.
        for (int i = 0; i < Stars.Length; i++)
        {
            if (i < PlayerPrefs.GetInt(Game_Play_Control.Key_Star))
                Stars[i].image.sprite = Select;
            else
                Stars[i].image.sprite = Unselect;
        }
    }
    //Close Table Rate
    public void Exit_Rate(GameObject Rate_tble)
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        
        Rate_tble.SetActive(false);
        // The thank-you panel is hidden too, so reopening the rating panel starts without it.
        Thank_tb.SetActive(false);
    }
    //Evalute Five Star
    public void Rate_Star(int index)
    {
        // index is the number of stars chosen, not a zero-based slot: index 4 fills buttons 0 to
        // 3.
        for (int i = 0; i < Stars.Length; i++)
        {
            if (i < index)
                Stars[i].image.sprite = Select;
            else
                Stars[i].image.sprite = Unselect;
        }

        // Saved so that Rate redraws the same stars the next time it opens.
        PlayerPrefs.SetInt(Game_Play_Control.Key_Star, index);

        // Ratings of 4 or 5 show the thank-you panel and open the store page; lower ratings are
        // only saved.
        if (index>=4)
        {
            Thank_tb.SetActive(true);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.idle.tap.tap.heroes.stickman");
        }
    }

    public void Policy()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
     
    }

    //Open Other Games
    public void More_Game()
    {
       
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
      
        // Range(0, 5) yields 0 to 4, so each value matches an explicit case and each of the five
        // pages has the same chance.
        switch (UnityEngine.Random.Range(0, 5))
        {
            case 0:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.dancing.line.tap.dash.music");
                break;
            case 1:
                Application.OpenURL("https://play.google.com/store/apps/details?id=boy.fire.water.girl.maze.adventure.light");
                break;
            case 2:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.bts.piano.tiles.magic.songs.master.fakelove");
                break;
            case 3:
                Application.OpenURL("https://play.google.com/store/apps/details?id=bts.dancing.line.tap.dash.music.zigzag");
                break;
            case 4:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.city.bloxx.blox.stack.block.builder.higher");
                break;
            default:
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.city.bloxx.blox.stack.block.builder.higher");
                break;
        }
    }

    //Goto Panel Mission Gift
    public void Mission()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
     
        SceneManager.LoadScene("Mission");
    }
    //Boost GamePlay
    public void x2_Power()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");

        // The boost is offered only while the stored power counter is 0 or below; a finished ad
        // sets it to 300, so no new offer appears until it falls back to 0 or below.
        if (Advertisement.IsReady() && PlayerPrefs.GetInt(MainGame.Key_AdsPower) <= 0)
        {
            // Gameplay stays paused while the ad plays; HandleAdResultPower sets timeScale back to
            // 1 whatever the result.
            Time.timeScale = 0;

            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = HandleAdResultPower
            });
          
        }
    }

    public void x2_Speed()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");

        // Same gate as x2_Power, using the speed counter.
        if (Advertisement.IsReady() && PlayerPrefs.GetInt(MainGame.Key_AdsSpeed) <= 0)
        {
            Time.timeScale = 0;

            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = HandleAdResultSpeed
            });
           
        }
    }

    public void x2_Auto()
    {       
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");

        // Same gate as x2_Power, using the auto counter.
        if (Advertisement.IsReady() && PlayerPrefs.GetInt(MainGame.Key_AdsAuto) <= 0)
        {
            Time.timeScale = 0;
          
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = HandleAdResultAuto
            });
           
        }
    }
    private void HandleAdResultPower(ShowResult result)
    {
        // Runs before the switch, so the game also resumes on Skipped, which has no case and
        // grants nothing.
        Time.timeScale = 1;
        switch (result)
        {
            case ShowResult.Finished:
                // The counter is written before Check_GiftPower is called.
                PlayerPrefs.SetInt(MainGame.Key_AdsPower, 300);
                Player_Script.Instance.Check_GiftPower();
                FirebaseAnalytics.LogEvent(MainGame.Ads_Power);
                FirebaseAnalytics.LogEvent(MainGame.Ads_Total);
                break;
            case ShowResult.Failed:
                // A failed ad logs both a power-specific failure event and the shared
                // total-failure event.
                FirebaseAnalytics.LogEvent(MainGame.Ads_PowerNot);
                FirebaseAnalytics.LogEvent(MainGame.Ads_TotalNot);
                break;
        }
    }
    private void HandleAdResultSpeed(ShowResult result)
    {
        // Resumes the game for every result, as in HandleAdResultPower.
        Time.timeScale = 1;
        switch (result)
        {
            case ShowResult.Finished:
                    PlayerPrefs.SetInt(MainGame.Key_AdsSpeed, 300);
                    Player_Script.Instance.Check_GiftSpeed();
                    FirebaseAnalytics.LogEvent(MainGame.Ads_Speed);
                    FirebaseAnalytics.LogEvent(MainGame.Ads_Total);
                    break;
            case ShowResult.Failed:
                 FirebaseAnalytics.LogEvent(MainGame.Ads_SpeedNot);
                FirebaseAnalytics.LogEvent(MainGame.Ads_TotalNot);
                break;
        }
    }

    private void HandleAdResultAuto(ShowResult result)
    {
        // Resumes the game for every result, as in HandleAdResultPower.
        Time.timeScale = 1;
        switch (result)
        {
            case ShowResult.Finished:
                PlayerPrefs.SetInt(MainGame.Key_AdsAuto, 300);
                Player_Script.Instance.Check_GiftAuto();
                FirebaseAnalytics.LogEvent(MainGame.Ads_AUTO);
                FirebaseAnalytics.LogEvent(MainGame.Ads_Total);
                break;
            case ShowResult.Failed:
                FirebaseAnalytics.LogEvent(MainGame.Ads_AUTONot);
                FirebaseAnalytics.LogEvent(MainGame.Ads_TotalNot);
                break;
        }
    }

    //Panel Online Reward Time
    public void Online_Reward(GameObject Panel_Reward)
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
     
        Panel_Reward.SetActive(true);
        // Fighting stops while the panel is open; ExitOnline_Reward turns it back on.
        Player_Script.Instance.Fight = false;
        // Marks the tiers already claimed in storage. This method only activates these markers and
        // never hides them.
        if(PlayerPrefs.GetInt(Key_5M)>=1)
        {
            Finish_5M.SetActive(true);
        }
        if (PlayerPrefs.GetInt(Key_10M) >= 1)
        {
            Finish_10M.SetActive(true);
        }
        if (PlayerPrefs.GetInt(Key_15M) >= 1)
        {
            Finish_15M.SetActive(true);
        }
        if (PlayerPrefs.GetInt(Key_20M) >= 1)
        {
            Finish_20M.SetActive(true);
        }
        if (PlayerPrefs.GetInt(Key_30M) >= 1)
        {
            Finish_30M.SetActive(true);
        }
    }

    //Close Panel Online Reward Time
    public void ExitOnline_Reward(GameObject Panel_Reward)
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
     
        Panel_Reward.SetActive(false);
        Player_Script.Instance.Fight = true;
        // Clears the amount waiting to be doubled, so x2reward after reopening counts only the
        // claims made since then.
        Ruby_Reward = 0;//Reset Gift
        // Restores normal speed in case the game was left paused.
        Time.timeScale = 1;

    }

    //Claim 5M
    public void Claim5()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
     
        // A tier can be claimed once per stored flag, and only after 5 online minutes; any nonzero
        // Hours also passes, because Minute alone can be low, e.g. 1 hour 2 minutes qualifies.
        if (PlayerPrefs.GetInt(Key_5M) <= 0 && (OnlineReward.Instance.Hours > 0 || OnlineReward.Instance.Minute >= 5))
        {
            Finish_5M.SetActive(true);
            PlayerPrefs.SetInt(Key_5M, 1);
            Claim_5M.text = "Claimed";
            // The tiers pay 10, 15, 20, 25 and 40 for 5, 10, 15, 20 and 30 minutes; each amount is
            // added here and also granted at once below.
            Ruby_Reward += 10;

            // The third argument is the amount granted; the same amount was added to Ruby_Reward
            // so that x2reward can pay it a second time.
            Player_Script.Instance.Update_Coin(Player_Script.Instance.Readpath, 0, 10);
            // The event name is the OnlineTime prefix followed by "5 minute".
            FirebaseAnalytics.LogEvent(MainGame.OnlineTime + 5 + " minute");
        }
    }
    //Claim 10M
    public void Claim10()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
     
        if (PlayerPrefs.GetInt(Key_10M) <= 0 && (OnlineReward.Instance.Hours > 0 || OnlineReward.Instance.Minute >= 10))
        {
            Finish_10M.SetActive(true);
            PlayerPrefs.SetInt(Key_10M, 1);
            Claim_10M.text = "Claimed";
            Ruby_Reward += 15;

            Player_Script.Instance.Update_Coin(Player_Script.Instance.Readpath, 0, 15);
            FirebaseAnalytics.LogEvent(MainGame.OnlineTime + 10 + " minute");
        }
    }
    //Claim 15M
    public void Claim15()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
       
        if (PlayerPrefs.GetInt(Key_15M) <= 0 && (OnlineReward.Instance.Hours > 0 || OnlineReward.Instance.Minute >= 15))
        {
            Finish_15M.SetActive(true);
            PlayerPrefs.SetInt(Key_15M, 1);
            Claim_15M.text = "Claimed";
            Ruby_Reward += 20;

            Player_Script.Instance.Update_Coin(Player_Script.Instance.Readpath, 0, 20);
            FirebaseAnalytics.LogEvent(MainGame.OnlineTime + 15 + " minute");
        }
    }
    //Claim 20M
    public void Claim20()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
 
        if (PlayerPrefs.GetInt(Key_20M) <= 0 && (OnlineReward.Instance.Hours > 0 || OnlineReward.Instance.Minute >= 20))
        {
            Finish_20M.SetActive(true);
            PlayerPrefs.SetInt(Key_20M, 1);
            Claim_20M.text = "Claimed";
            Ruby_Reward += 25;

            Player_Script.Instance.Update_Coin(Player_Script.Instance.Readpath, 0, 25);
            FirebaseAnalytics.LogEvent(MainGame.OnlineTime + 20 + " minute");
        }
    }
    //Claim 30M
    public void Claim30()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
      
        // Needs 30 minutes, or any nonzero Hours.
        if (PlayerPrefs.GetInt(Key_30M) <= 0 && (OnlineReward.Instance.Hours > 0 || OnlineReward.Instance.Minute >= 30))
        {
            Finish_30M.SetActive(true);
            PlayerPrefs.SetInt(Key_30M, 1);
            Claim_30M.text = "Claimed";
            Ruby_Reward += 40;
            Player_Script.Instance.Update_Coin(Player_Script.Instance.Readpath, 0, 40);
            FirebaseAnalytics.LogEvent(MainGame.OnlineTime + 30 + " minute");
        }
    }

    //x2 Reward
    public void x2reward()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
       
        // Needs a positive Ruby_Reward, so nothing happens before any claim or after the claims
        // have already been doubled.
        if (Advertisement.IsReady() && Ruby_Reward > 0)
        {
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = HandleAdResult
            });
        }
    }
    private void HandleAdResult(ShowResult result)
    {
        // No timeScale reset here because x2reward does not pause the game.
        switch (result)
        {
            case ShowResult.Finished:
                // Grants the saved amount again; for example, claiming the 5 and 10 minute tiers
                // (10 + 15) adds 25 more. Zeroing it afterwards stops the same claims from being
                // doubled twice.
                Player_Script.Instance.Update_Coin(Player_Script.Instance.Readpath, 0, Ruby_Reward);
      
                Ruby_Reward = 0;
                break;
        }
      
    }

    //Free Gem
    public void FreeGem()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");

        // No stored counter gates this ad, so it can be watched again whenever an ad is ready.
        if (Advertisement.IsReady())
        {
            // Pauses time and fighting; HandleAdResultGem restores both for every result.
            Time.timeScale = 0;
            Player_Script.Instance.Fight = false;
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = HandleAdResultGem
            });

        }
    }

    private void HandleAdResultGem(ShowResult result)
    {
        Time.timeScale = 1;
        Player_Script.Instance.Fight = true;
        switch (result)
        {
            case ShowResult.Finished:
                Player_Script.Instance.Update_Coin(Player_Script.Instance.Readpath, 0, Gem);
                FirebaseAnalytics.LogEvent(MainGame.Ads_Ruby);
                FirebaseAnalytics.LogEvent(MainGame.Ads_Total);
                break;
            case ShowResult.Failed:
                FirebaseAnalytics.LogEvent(MainGame.Ads_RubyNot);
                FirebaseAnalytics.LogEvent(MainGame.Ads_TotalNot);
                break;
        }
    }
}
