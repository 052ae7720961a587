using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Store's Status tab, worked out from the saved values as Player_Script and Bullet_Script
/// work out Damage, Coin_click, the critical roll and Time_Shoot.
/// </summary>
public class Info_Player : MonoBehaviour
{
    public static Info_Player Instance;
    public Text Power_txt, Coin_txt, Critical_txt, AutoFire_txt;

    void Start ()
    {
        Instance = this;
        Update_info ();
        Update_Critical ();
        Update_attack_time ();
    }

    public void Update_info ()
    {
        double Damage = System.Double.Parse (PlayerPrefs.GetString (Database_Script.Key_Damage)) * (1 + (PlayerPrefs.GetInt (Item_Store.Key_UpCritical) / 100f));
        double Coin_click = System.Double.Parse (PlayerPrefs.GetString (Database_Script.Key_CoinCK)) * (1 + (PlayerPrefs.GetInt (Item_Status.Key_ItemCoinUp) + 1) * BaseControl.Instance.Coin_Base.ScaleValue / 100 + PlayerPrefs.GetInt (Item_Store.Key_Upcoin) / 100f + PlayerPrefs.GetInt (Item_Store.Key_UpCritical) / 100f);
        Power_txt.text = "Attack Power: " + Damage.ToString ("0.##");
        Coin_txt.text = "Coin per hit: " + Coin_click.ToString ("0.##");
    }

    public void Update_Critical ()
    {
        // Bullet_Script rolls 1..1000 against (level + 1) × ScaleValue × 10.
        float chance = Mathf.Min (1000, (PlayerPrefs.GetInt (Item_Status.Key_ItemCritical) + 1) * BaseControl.Instance.Critical_Bases.ScaleValue * 10) / 10;
        Critical_txt.text = "Critical: " + chance.ToString ("0.##") + "%";
    }

    public void Update_attack_time ()
    {
        float Time_Shoot = PlayerPrefs.GetFloat (Player_Script.Key_time_Shot) - (PlayerPrefs.GetInt (Item_Status.Key_ItemAutoFire) + 1) * BaseControl.Instance.AutoFire_Bases.ScaleValue;
        AutoFire_txt.text = "Auto fire: " + Time_Shoot.ToString ("0.##") + "s";
    }
}
