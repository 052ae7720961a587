/*
 * Counts how long the player has been online in unscaled real time and drives the online-reward
 * panel from that count. Start registers the singleton and starts a one-second ticking coroutine.
 * Load_Time, called with the panel's widgets, starts a half-second refresh loop. That loop formats
 * the time and sets each of the five reward tiers to Claimed, hidden or Collect, using the
 * PlayerPrefs claim flags that MainGame clears each new day.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OnlineReward : MonoBehaviour
{
    public static OnlineReward Instance;
    /// <summary>
    /// Running clock: Second and Minute roll over at 60, while Hours grows without limit.
    /// </summary>
    public int Hours;
    public int Minute;
    public int Second;
    private string H, M, S;

    void Start()
    {
        Instance = this;
        Start_Time();
        // The background track plays only when Key_Music is 0, through the same OpenSound call
        // used for click sounds.
        if (PlayerPrefs.GetInt(MainGame.Key_Music) == 0)
        {
            AudioControl.Instance.OpenSound("Cloud_Patterns");
        }     
    }

    
    /// <summary>
    /// WaitForSecondsRealtime ignores Time.timeScale, so the clock keeps counting while the game is
    /// paused; each tick starts a new coroutine instead of looping.
    /// </summary>
    IEnumerator RunTimeOnline()
    {
        yield return new WaitForSecondsRealtime(1);
        if(Second < 59)
        {
            Second++;
        }
        else
        {
            Second = 0;
            if(Minute < 59)
            {
                Minute++;
            }
            else
            {
                Minute = 0;
                Hours++;
            }
        }
        StartCoroutine(RunTimeOnline());
       
    }

    public void Start_Time()
    {
        StartCoroutine(RunTimeOnline());
    }

    public void Load_Time(Text Time_Current, GameObject Claim5, GameObject Claim10, GameObject Claim15,
        GameObject Claim20, GameObject Claim30, Text Claim5_txt, Text Claim10_txt, Text Claim15_txt,
        Text Claim20_txt, Text Claim30_txt,GameObject Signal)
    {
        StartCoroutine(Load(Time_Current, Claim5, Claim10, Claim15, Claim20, Claim30,
            Claim5_txt, Claim10_txt, Claim15_txt, Claim20_txt, Claim30_txt, Signal));
    }

    /// <summary>
    /// The refresh runs only while the loaded scene has build index 1 and reschedules itself every
    /// half second; in any other scene it stops after one wait.
    /// </summary>
    IEnumerator Load(Text Time_Current, GameObject Claim5, GameObject Claim10, GameObject Claim15,
        GameObject Claim20, GameObject Claim30, Text Claim5_txt, Text Claim10_txt, Text Claim15_txt,
        Text Claim20_txt, Text Claim30_txt,GameObject Signal)
    {
        yield return new WaitForSecondsRealtime(0.5f);
        H = Hours.ToString();
        M = Minute.ToString();
        S = Second.ToString();
        // Two-digit padding; e.g. 1 h 5 m 9 s shows as 01:05:09.
        if(Hours < 10)
        {
            H = "0" + Hours;
        }
        if (Minute < 10)
        {
            M = "0" + Minute;
        }
        if(Second < 10)
        {
            S = "0" + Second;
        }
        if(Application.loadedLevel == 1)
        {
            // Signal is cleared first and set again by any tier that is collectable, so it ends up
            // on only when at least one reward is waiting.
            Signal.SetActive(false);
            // Claimed wins over time. Minute is compared only while Hours is 0, so after the first
            // hour every unclaimed tier is collectable. For example, 0:12 makes tiers 5 and 10
            // collectable and hides 15, 20 and 30.
            if (PlayerPrefs.GetInt(Game_Play_Control.Key_5M) >= 1)
            {
                Claim5.SetActive(true);
                Claim5_txt.text = "Claimed";
            }
            else if (Hours == 0 && Minute < 5)
            {
                Claim5.SetActive(false);
            }
            else
            {
                Signal.SetActive(true);
                Claim5.SetActive(true);
                Claim5_txt.text = "Collect";
            }
            if (PlayerPrefs.GetInt(Game_Play_Control.Key_10M) >= 1)
            {
                Claim10.SetActive(true);
                Claim10_txt.text = "Claimed";
            }
            else if (Hours == 0 && Minute < 10)
            {
                Claim10.SetActive(false);
            }
            else
            {
                Signal.SetActive(true);
                Claim10.SetActive(true);
                Claim10_txt.text = "Collect";
            }
            if (PlayerPrefs.GetInt(Game_Play_Control.Key_15M) >= 1)
            {
                Claim15.SetActive(true);
                Claim15_txt.text = "Claimed";
            }
            else if (Hours == 0 && Minute < 15)
            {
                Claim15.SetActive(false);
            }
            else
            {
                Signal.SetActive(true);
                Claim15.SetActive(true);
                Claim15_txt.text = "Collect";
            }
            if (PlayerPrefs.GetInt(Game_Play_Control.Key_20M) >= 1)
            {
                Claim20.SetActive(true);
                Claim20_txt.text = "Claimed";
            }
            else if (Hours == 0 && Minute < 20)
            {
                Claim20.SetActive(false);
            }
            else
            {
                Signal.SetActive(true);
                Claim20.SetActive(true);
                Claim20_txt.text = "Collect";
            }
            if (PlayerPrefs.GetInt(Game_Play_Control.Key_30M) >= 1)
            {
                Claim30.SetActive(true);
                Claim30_txt.text = "Claimed";
            }
            else if (Hours == 0 && Minute < 30)
            {
                Claim30.SetActive(false);
            }
            else
            {
                Signal.SetActive(true);
                Claim30.SetActive(true);
                Claim30_txt.text = "Collect";
            }
            Time_Current.text = "Online Times: " + H + ":" + M + ":" + S;
            StartCoroutine(Load(Time_Current, Claim5, Claim10, Claim15, Claim20, Claim30,
                Claim5_txt, Claim10_txt, Claim15_txt, Claim20_txt, Claim30_txt, Signal));
        }
        
    }
}
