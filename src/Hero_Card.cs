using UnityEngine;
using UnityEngine.UI;

public class Hero_Card : MonoBehaviour
{
    public static string Key_HeroGoku = "Key_HeroGoku";
    public static string Key_HeroIronMan = "Key_HeroIronMan";
    public static string Key_HeroLuffy = "Key_HeroLuffy";
    public static string Key_HeroNaruto = "Key_HeroNaruto";

    public enum Hero_Type
    {
        Goku,
        IronMan,
        Luffy,
        Naruto
    }
    public Hero_Type Hero;
    public double Price;
    public Text Price_txt;
    public GameObject Buy_Hero;
    public GameObject Owned;
    public GameObject ShortCoin;
    private string Key;
    private string writepath;

    void Start ()
    {
        writepath = Application.persistentDataPath + "/Coin_Gem";
        switch (Hero) {
            case Hero_Type.Goku:
                Key = Key_HeroGoku;
                break;
            case Hero_Type.IronMan:
                Key = Key_HeroIronMan;
                break;
            case Hero_Type.Luffy:
                Key = Key_HeroLuffy;
                break;
            case Hero_Type.Naruto:
                Key = Key_HeroNaruto;
                break;
        }
        Price_txt.text = "Gem: " + (long)Price;
        Show ();
    }

    void Show ()
    {
        // A hero whose key is above 0 is owned, and Player_Script shows it in GamePlay.
        Buy_Hero.SetActive (PlayerPrefs.GetInt (Key) <= 0);
        Owned.SetActive (PlayerPrefs.GetInt (Key) > 0);
    }

    public void Buy ()
    {
        if (PlayerPrefs.GetInt (MainGame.Key_Sound) == 0) {
            AudioControl.Instance.OpenSound ("ui_button_simple_click_07");
        }
        if (Database_Script.Instance.Gem >= Price) {
            Database_Script.Instance.Gem -= Price;
            Database_Script.Instance.Update_Coin (writepath);
            PlayerPrefs.SetInt (Key, 1);
            Show ();
        } else {
            GameObject Gem = Instantiate (ShortCoin, transform);
            Gem.transform.position = Buy_Hero.transform.position;
        }
    }
}
