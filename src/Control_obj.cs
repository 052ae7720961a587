/*
 * Ends a boss fight with a win or a loss. When music is enabled it swaps the tracks, then resets
 * the player, sets the saved mode back to 0, refreshes which boss is shown and restores normal
 * time. Only a win advances the saved boss index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Control_obj : MonoBehaviour
{
    int count = 0;

    void Des ()
    {
        Destroy (gameObject);
    }
    void Stop_Game ()
    {
        Time.timeScale = 0;
    }

    public void Win_Game ()
    {
        if (PlayerPrefs.GetInt (MainGame.Key_Music) == 0) {
            AudioControl.Instance.OpenSound ("Cloud_Patterns");
            AudioControl.Instance.StopSound ("10_bgm_win");
        }
        Player_Script.Instance.Continue ();
        // The index only rises while below 9, so 9 is the highest stage it can reach.
        if (PlayerPrefs.GetInt (Database_Script.Key_Boss) < 9) {
            PlayerPrefs.SetInt (Database_Script.Key_Boss, PlayerPrefs.GetInt (Database_Script.Key_Boss) + 1);
        }
        PlayerPrefs.SetInt (Game_Play_Control.Key_Mode, 0);
        Show_Boss.Instance.Show ();
        Player_Script.Instance.Reset ();
        // Restores time after Stop_Game pauses it.
        Time.timeScale = 1;
    }
    public void Lose_Game ()
    {
        if (PlayerPrefs.GetInt (MainGame.Key_Music) == 0) {
            AudioControl.Instance.OpenSound ("Cloud_Patterns");
            AudioControl.Instance.StopSound ("11_bgm_lose");
        }
        Player_Script.Instance.Continue ();
        PlayerPrefs.SetInt (Game_Play_Control.Key_Mode, 0);
        // With the mode now 0, Check_Mode switches the boss to idle enemy spawning without
        // reloading the scene.
        Boss_info.Instance.Check_Mode ();
        Player_Script.Instance.Reset ();

        Show_Boss.Instance.Show ();
        Time.timeScale = 1;
    }

    void TranScene ()
    {
        // The scene with build index 1 loads on the fifth call and on every call after.
        count++;
        if (count > 4) {
            SceneManager.LoadScene (1);
        }
    }
}
