/*
 * After 60 real seconds, shows a rating prompt, but only if no star rating is saved yet. If a
 * Player_Script exists, it also pauses time and shooting. DontDestroyOnLoad keeps the component
 * across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class RateController : MonoBehaviour
{
    public Sprite Unselect, Select;
    public GameObject Rate_tb , Thank_tb;
    public Button[] Stars;
    public GameObject Rate;

    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this);
         if (PlayerPrefs.GetInt(Game_Play_Control.Key_Star) <= 0)
        {
            StartCoroutine(Rate_Show());
        }    
    }
    /// <summary>
    /// Hides both panels and, if a Player_Script exists, undoes the pause set by Rate_Show.
    /// </summary>
    public void Exit_Rate(GameObject Rate_tble)
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        Rate_tble.SetActive(false);
        Thank_tb.SetActive(false);
        if (Player_Script.Instance)
        {
            Time.timeScale = 1;
            Player_Script.Instance.Fight = true;
        }    

    }    
    public void Rate_Star (int index)
    {
        // index is the number of chosen stars: stars before it get the Select sprite and the rest
        // Unselect, so index 3 lights the first three.
        for (int i = 0; i < Stars.Length; i++)
        {
            if (i < index)
            {
                Stars[i].image.sprite = Select;
            }
            else
            {
                Stars[i].image.sprite = Unselect;
            }
        }
        PlayerPrefs.SetInt(Game_Play_Control.Key_Star, index);
        // A rating of four or more shows the thank-you panel and opens the app's store page.
        if (index >= 4)
        {
            Thank_tb.SetActive(true);
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.idle.tap.tap.heroes.stickman");
        }
    }   
    IEnumerator Rate_Show()
    {
        yield return new WaitForSecondsRealtime(60);
        Rate.SetActive(true);
        if (Player_Script.Instance)
        {
            Time.timeScale = 0;
            Player_Script.Instance.Fight = false;
        }

    }    
}
