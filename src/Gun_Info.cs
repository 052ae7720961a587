/*
 * Runs one gun entry in the store list: it shows the gun's name, power, price and sprite, and
 * switches the entry's buttons by Gun_State. Buy, Select and Up_Power spend Database_Script coin,
 * change Gun_State and the shared stored level, then write the whole list through List_Item and
 * refresh Info_Player. Each upgrade raises price and power by about 30%, and reaching LevelMax
 * opens the next entry for purchase. Start must run before Buy or Up_Power, because it builds the
 * file paths they pass on.
 */
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.UI;

public class Gun_Info : MonoBehaviour
{
    /// <summary>
    /// File path passed to List_Item.WriteFile to save the whole gun list.
    /// </summary>
    private string writepath;
    private string writecoin;

    /// <summary>
    /// Index into Gun_Sp and List_Item.Item_Clone; displayed to the player as Id + 1.
    /// </summary>
    public int Id;
    public double Power;
    /// <summary>
    /// Stored level at which this gun is maxed out; the unlock text asks for LevelMax - 5.
    /// </summary>
    public int LevelMax;
    public double Price;
    public string Name;

    //Setting UI
    public Text Name_txt;   
    public Text Power_txt;
    public Text Price_txt;
    public Text Unlock_Gun;
    
    //Button Buy,Select,UpPower
    public GameObject Select_Gun;
    public GameObject Buy_Gun;
    public GameObject Selected_Gun;
    public GameObject Max_Level;
    public GameObject Up_Level;

    //ShortCoin
    public GameObject ShortCoin;

    //Setting Gun Image
    public Sprite[] Gun_Sp;
    public Image Gun_tt;

    public enum Status
    {
        UnLock=0,
        Purchase=1,
        Select=2,
        Selected=3
    }
    /// <summary>
    /// Chooses which buttons and texts Load_state shows.
    /// </summary>
    public Status Gun_State;

    // Start is called before the first frame update
    void Start()
    {
        writepath = Application.persistentDataPath + "/Gun_Store";
        writecoin = Application.persistentDataPath + "/Coin_Gem";
    }

    public void ShowInfo()
    {
        Name_txt.text = (Id + 1) + "." + Name;
        Power_txt.text = "Attack Power: " + (long)Power;
        Price_txt.text = "Coin: " + (long)Price;
        Gun_tt.sprite = Gun_Sp[Id];
        Gun_tt.SetNativeSize();//Set native size      
        Gun_tt.rectTransform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        Load_state();

        // The level is one shared PlayerPrefs counter, not a per-gun value, so any gun whose
        // LevelMax is at or below it shows as maxed.
        if (LevelMax <= PlayerPrefs.GetInt(Database_Script.Key_Level))
        {
            Up_Level.SetActive(false);
            Max_Level.SetActive(true);
            Price_txt.gameObject.SetActive(false);
        }
    }
    private void Load_state()
    {
        switch (Gun_State)
        {
            case Status.UnLock:
                // For example, LevelMax 10 shows "Unlock when level 5".
                Unlock_Gun.text = "Unlock when level " + (LevelMax - 5);
                Unlock_Gun.gameObject.SetActive(true);
                Select_Gun.SetActive(false);
                Buy_Gun.SetActive(false);
                Selected_Gun.SetActive(false);
                Power_txt.gameObject.SetActive(false);
                Price_txt.gameObject.SetActive(false);
                Up_Level.gameObject.SetActive(false);
                break;
            case Status.Purchase:
                Unlock_Gun.gameObject.SetActive(false);
                Select_Gun.SetActive(false);
                Buy_Gun.SetActive(true);
                Selected_Gun.SetActive(false);
                Power_txt.gameObject.SetActive(true);
                Price_txt.gameObject.SetActive(true);
                Up_Level.gameObject.SetActive(false);
                break;
            case Status.Select:
                Unlock_Gun.gameObject.SetActive(false);
                Select_Gun.SetActive(true);
                Buy_Gun.SetActive(false);
                Selected_Gun.SetActive(false);
                Power_txt.gameObject.SetActive(true);
                Price_txt.gameObject.SetActive(true);
                Up_Level.gameObject.SetActive(true);
                break;
            case Status.Selected:
                Unlock_Gun.gameObject.SetActive(false);
                Select_Gun.SetActive(false);
                Buy_Gun.SetActive(false);
                Selected_Gun.SetActive(true);
                Power_txt.gameObject.SetActive(true);
                Price_txt.gameObject.SetActive(true);
                Up_Level.gameObject.SetActive(true);
                break;
            default: 
                break;
        }
    }

    //Button
    public void Buy()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
       
        // The purchase goes through only if the current coin covers the full price.
        if (Database_Script.Instance.coin >= Price)
        {
            //Save Data
            Database_Script.Instance.coin -= Price;
            Database_Script.Instance.Update_Coin(writecoin);

            Select_Gun.SetActive(true);
            Up_Level.SetActive(true);
            Buy_Gun.SetActive(false);


            Power_txt.text = "Attack Power: " + (long)Power;
            Price_txt.text = "Price: " + (long)Price;
            Gun_State = Status.Select;
            // Scales the stored CoinCK string by 1.29, e.g. "100" becomes 129; the stored string
            // must parse as a double.
            PlayerPrefs.SetString(Database_Script.Key_CoinCK, (double.Parse(PlayerPrefs.GetString(Database_Script.Key_CoinCK)) * 129 / 100) + string.Empty);
            // Buying also raises the shared level by one.
            Update_Level();

            List_Item.Instance.WriteFile(writepath);
            Info_Player.Instance.Update_info();
            // Logs an event at levels 10, 15, 20 and every further multiple of 5.
            if (PlayerPrefs.GetInt(Database_Script.Key_Level) >= 10 && PlayerPrefs.GetInt(Database_Script.Key_Level) % 5 == 0)
            {
                FirebaseAnalytics.LogEvent(MainGame.Level + PlayerPrefs.GetInt(Database_Script.Key_Level));
            }
        }
        else
        {
            // When coin is short, a ShortCoin effect is spawned at the Buy button.
            GameObject Coin = Instantiate(ShortCoin, gameObject.transform);
            Coin.transform.position = Buy_Gun.transform.position;
        }
    }

    public void Select()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        // The chosen Id and this gun's power are stored as the active gun and damage.
        PlayerPrefs.SetInt(Database_Script.Key_Gun, Id);
        Database_Script.Instance.Show_Gun();
        Selected_Gun.SetActive(true);
        Select_Gun.SetActive(false);
        Gun_State = Status.Selected;
        PlayerPrefs.SetString(Database_Script.Key_Damage, Power.ToString());
       
        // Any other entry still showing Selected is set back to Select and redrawn, so only one
        // entry stays selected.
        for (int i = 0; i < List_Item.Instance.Count_Item; i++)
        {
            if (i != Id && List_Item.Instance.Item_Clone[i].GetComponent<Gun_Info>().Selected_Gun.activeInHierarchy)
            {
                List_Item.Instance.Item_Clone[i].GetComponent<Gun_Info>().Gun_State = Status.Select;
                List_Item.Instance.Item_Clone[i].GetComponent<Gun_Info>().ShowInfo();
            }
        }

        List_Item.Instance.WriteFile(writepath);
        Info_Player.Instance.Update_info();
    }

    public void Up_Power()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
       
        if (Database_Script.Instance.coin >= Price)
        {
            Database_Script.Instance.coin -= Price;
            Database_Script.Instance.Update_Coin(writecoin);
            Update_Level();
            // Checks the level after the increment. For example, an upgrade from level 1 reaches 2
            // and sets price 1950 and power 3; from level 2 it reaches 3 with price 2535 and power
            // 4.
            if (PlayerPrefs.GetInt(Database_Script.Key_Level) == 2)
            {                
                Price = 1950;
                Power = 3;
                PlayerPrefs.SetString(Database_Script.Key_CoinCK, "3");
            }
            else if (PlayerPrefs.GetInt(Database_Script.Key_Level) == 3)
            {
                Price = 2535;
                Power = 4;
                PlayerPrefs.SetString(Database_Script.Key_CoinCK, "4");
            }
            else
            {
                // Other levels grow by 30% plus 0.5: price 2535 becomes 3295.5 + 0.5 = 3296. The
                // displayed text cuts off the decimals with (long).
                Price = Price * 130 / 100 + 0.5;
                Power = Power * 130 / 100 + 0.5;
                PlayerPrefs.SetString(Database_Script.Key_CoinCK, (double.Parse(PlayerPrefs.GetString(Database_Script.Key_CoinCK)) * 129 / 100) + string.Empty);
            }
            // At LevelMax the upgrade button gives way to the max marker.
            if (PlayerPrefs.GetInt(Database_Script.Key_Level) >= LevelMax)
            {
                Up_Level.SetActive(false);
                Max_Level.SetActive(true);
                Price_txt.gameObject.SetActive(false);
                // Only if a next entry exists; it gets a price and power 30% above this gun's new
                // values and becomes purchasable.
                if (Id + 1 <= List_Item.Instance.Count_Item-1)
                {
                    List_Item.Instance.Item_Clone[(Id + 1)].GetComponent<Gun_Info>().Price = Price * 130 / 100 + 0.5;
                    List_Item.Instance.Item_Clone[(Id + 1)].GetComponent<Gun_Info>().Power = Power * 130 / 100 + 0.5;
                    List_Item.Instance.Item_Clone[(Id + 1)].GetComponent<Gun_Info>().Gun_State= Status.Purchase;
                    List_Item.Instance.Item_Clone[(Id + 1)].GetComponent<Gun_Info>().ShowInfo();
                }
            }
            Power_txt.text = "Attack Power: " + (long)Power;
            Price_txt.text = "Price: " + (long)Price;
            // Updates the stored damage only when this gun is the selected one.
            if (Selected_Gun.activeInHierarchy == true)
            {
                PlayerPrefs.SetString(Database_Script.Key_Damage, Power.ToString());
            }
           
            List_Item.Instance.WriteFile(writepath);
            Info_Player.Instance.Update_info();
            if (PlayerPrefs.GetInt(Database_Script.Key_Level) >= 10 && PlayerPrefs.GetInt(Database_Script.Key_Level) % 5 == 0)
            {
                FirebaseAnalytics.LogEvent(MainGame.Level + PlayerPrefs.GetInt(Database_Script.Key_Level));
            }
        }
        else
        {
            // When coin is short, the ShortCoin effect is placed at the Buy button position here
            // too.
            GameObject Coin = Instantiate(ShortCoin, gameObject.transform);
            Coin.transform.position = Buy_Gun.transform.position;
        }
    }
    private void Update_Level()
    {
        // An absent key reads as 0, so the first purchase stores level 1.
        PlayerPrefs.SetInt(Database_Script.Key_Level, PlayerPrefs.GetInt(Database_Script.Key_Level) + 1);
    }
  
}
