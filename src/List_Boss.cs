/*
 * Shows one boss entry as locked, beaten or fightable by comparing its enum index with the stored
 * boss progress, and loads the gameplay scene when the fight is chosen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class List_Boss : MonoBehaviour
{
    public GameObject Fight;
    public GameObject Win;
    public GameObject Not_Open;
    public Image Boss_IM;
    public BOSS_type Boss;
    // Start is called before the first frame update
    void Start()
    {
        // Index above progress means locked, below means beaten, and equal means current; with
        // stored progress 2, Boss_5 is locked, Boss_1 beaten, and Boss_3 fightable.
        if((int)Boss > PlayerPrefs.GetInt(Database_Script.Key_Boss))
        {
            Fight.SetActive(false);
            Win.SetActive(false);
            Not_Open.SetActive(true);
        }
        else if ((int)Boss < PlayerPrefs.GetInt(Database_Script.Key_Boss))
        {
            Fight.SetActive(false);
            Win.SetActive(true);
            Not_Open.SetActive(false);
            // The image is set to opaque white only for beaten or current bosses, so locked
            // entries keep their original color.
            Boss_IM.color = new Color(1,1,1,1);
        }
        else
        {
            Fight.SetActive(true);
            Win.SetActive(false);
            Not_Open.SetActive(false);
            Boss_IM.color = new Color(1, 1, 1, 1);
        }
    }
    public enum BOSS_type
    {
        Boss_1,
        Boss_2,
        Boss_3,
        Boss_4,
        Boss_5,
        Boss_6,
        Boss_7,
        Boss_8,
        Boss_9,
        Boss_10
    }
    public void Fighting()
    {
        // The click sound plays only while the sound key holds 0.
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        // Mode 1 is saved before the scene loads.
        PlayerPrefs.SetInt(Game_Play_Control.Key_Mode, 1);
        SceneManager.LoadScene("GamePlay");
    }
}
