/*
 * Shows on/off toggles for music and sound from PlayerPrefs, where 0 means on and 1 means off.
 * Pressing a toggle flips the stored value and swaps which of the pair of objects is visible. The
 * music toggle also stops or starts one background track.
 */
using UnityEngine;

public class Setting_Control : MonoBehaviour
{
    public GameObject OnSound, OffSound, OnMusic, OffMusic;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Music) == 0)
        {
            OnMusic.SetActive(true);
            OffMusic.SetActive(false);
        }
        else
        {
            OnMusic.SetActive(false);
            OffMusic.SetActive(true);

        }
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            OnSound.SetActive(true);
            OffSound.SetActive(false);

        }
        else
        {
            OnSound.SetActive(false);
            OffSound.SetActive(true);
        }
    }
    public void Control_Music()
    {
        // The click plays according to the sound setting, independent of the music state being
        // flipped.
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }

        // Music key 0 (on) switches to 1 and stops the track; any other value switches to 0 and
        // starts it.
        if (PlayerPrefs.GetInt(MainGame.Key_Music) == 0)
        {
            PlayerPrefs.SetInt(MainGame.Key_Music, 1);
            OnMusic.SetActive(false);
            OffMusic.SetActive(true);
            AudioControl.Instance.StopSound("Cloud_Patterns");
        }
        else
        {
            PlayerPrefs.SetInt(MainGame.Key_Music, 0);
            OnMusic.SetActive(true);
            OffMusic.SetActive(false);
            AudioControl.Instance.OpenSound("Cloud_Patterns");
        }
    }
    public void Control_Sound()
    {
        // The click plays only when switching sound off, before the key is set to 1; switching
        // sound on makes no click.
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
            PlayerPrefs.SetInt(MainGame.Key_Sound, 1);
            OnSound.SetActive(false);
            OffSound.SetActive(true);


        }
        else
        {
            OnSound.SetActive(true);
            OffSound.SetActive(false);
            PlayerPrefs.SetInt(MainGame.Key_Sound, 0);
        }
    }
}
