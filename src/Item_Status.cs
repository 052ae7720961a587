/*
 * Drives one upgrade entry in a shop list. On Start it maps the chosen Item_Type to a PlayerPrefs
 * key, reads the saved zero-based level, and fills the name, icon, level, price and description
 * from the BaseItem asset. Up spends coins held by Database_Script, saves the new level under the
 * same key and asks Info_Player to recompute stats. Start must run before Up, because Up relies on
 * Key and writepath being set there.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item_Status : MonoBehaviour
{
    
    public static string Key_ItemCoinUp = "Key_ItemCoinUp";
    public static string Key_ItemAutoFire = "Key_ItemAutoFire";
    public static string Key_ItemCritical = "Key_ItemCritical";
    public static string Key_ItemRed = "Key_ItemRed";
    public static string Key_ItemGreen = "Key_ItemGreen";
    public static string Key_ItemBlue = "Key_ItemBlue";
    public static string Key_ItemRuby = "Key_ItemRuby";
    /// <summary>
    /// PlayerPrefs key picked in Start from Item; Up writes the raised level back under this same
    /// key.
    /// </summary>
    private string Key;
    public GameObject LevelMAX;
    public GameObject LevelUp;
    public GameObject ShortCoin;
    public BaseItem Base;
    private string writepath;
    public enum Item_Type
    {
        CoinUp,
        AutoFire,
        Critical,
        RedPotion,
        GreenPotion,
        BluePotion,
        Ruby
    }

    public Item_Type Item;
    public Image Item_im;
    public Text Name_txt;
    public Text Lv_txt;
    public Text Feature_txt;
    public Text Price_txt;
    /// <summary>
    /// Zero-based level: it is shown as Level + 1, and the item counts as maxed once it reaches
    /// Base.LevelMax - 1.
    /// </summary>
    private int Level;

    private void Start()
    {
        writepath = Application.persistentDataPath + "/Coin_Gem";
        switch (Item)
        {
            case Item_Type.CoinUp:
                Key = Key_ItemCoinUp;
                break;
            case Item_Type.AutoFire:
                Key = Key_ItemAutoFire;
                break;
            case Item_Type.Critical:
                Key = Key_ItemCritical;
                break;
            case Item_Type.RedPotion:
                Key = Key_ItemRed;
                break;
            case Item_Type.GreenPotion:
                Key = Key_ItemGreen;
                break;
            case Item_Type.BluePotion:
                Key = Key_ItemBlue;
                break;
            case Item_Type.Ruby:
                Key = Key_ItemRuby;
                break;
            default:
                break;
        }
        // GetInt returns 0 for a key that was never saved, so a new item starts at Level 0 and
        // shows Lv.1.
        Level = PlayerPrefs.GetInt(Key);
        // Example: with LevelMax 5, levels 0 to 3 keep LevelUp visible and level 4 shows LevelMAX
        // and hides the price.
        if(Level < Base.LevelMax-1)
        {
            LevelMAX.SetActive(false);
            LevelUp.SetActive(true);
        }
        else
        {
            LevelMAX.SetActive(true);
            Price_txt.gameObject.SetActive(false);
            LevelUp.SetActive(false);
        }
        Name_txt.text = Base.Name;
        
        Item_im.sprite = Base.spr;
        Item_im.SetNativeSize();

        Lv_txt.text = "Lv." + (Level + 1).ToString();

        // Price grows geometrically as basePrice * scalePrice^Level and is truncated to long only
        // for display; e.g. basePrice 100, scalePrice 1.5 and Level 2 give 225.
        Price_txt.text = "Coins: " + (long)(Base.basePrice * Mathf.Pow(Base.scalePrice, Level));
        Feature_txt.text = Base.descriptions;

    }

    public void Up()
    {
        if(PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }  
        // The check and the deduction use the same float formula as the price label, so the player
        // pays what was shown before the press.
        if(Database_Script.Instance.coin >= Base.basePrice * Mathf.Pow(Base.scalePrice, Level))
        {
            Database_Script.Instance.coin -= Base.basePrice * Mathf.Pow(Base.scalePrice, Level);
            // Passes the Coin_Gem path built in Start so Database_Script can persist the reduced
            // coin total before the level is raised.
            Database_Script.Instance.Update_Coin(writepath);
            Level++;
            PlayerPrefs.SetInt(Key, Level);
            Lv_txt.text = "Lv." + (Level + 1).ToString();

            Price_txt.text = "Coins: " + (long)(Base.basePrice * Mathf.Pow(Base.scalePrice, Level));
            Info_Player.Instance.Update_info();
            Info_Player.Instance.Update_Critical();
            Info_Player.Instance.Update_attack_time();
        }
        else
        {
            // Not enough coins: spawns the ShortCoin prefab as a child of this entry and places it
            // over the LevelUp button.
            GameObject Text = Instantiate(ShortCoin, transform);
            Text.transform.position = LevelUp.transform.position;
        }
        // Up does not check the cap before buying; hiding LevelUp here once the top level is
        // reached is what stops further presses.
        if(Level >= Base.LevelMax-1)
        {
            LevelMAX.SetActive(true);
            Price_txt.gameObject.SetActive(false);
            LevelUp.SetActive(false);
        }
        
    }
}
