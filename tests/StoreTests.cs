/*
 * Tests the store scene reached from GamePlay, then the settings and mission screens and a string
 * utility. Store starts a session, presses Play, opens the store and waits a tenth of a second
 * before running the test's own lines. Coins, gems and the hero skeleton are read from the shared
 * Database_Script instance. The tests trace the save from 2000 coins and 100 gems through gun
 * upgrades and buys, item levels, heroes bought with gems, boss entries, paid purchases and grid
 * sizing, checking PlayerPrefs keys and the text save files in the test data folder. Refused buys
 * leave totals alone and spawn one ShortCoin clone.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : Play
{
    static void Store (params string[] lines)
    {
        GamePlay ("send Game_Play_Control Store", "wait 0.1");
        Run (lines);
    }

    static Gun_Info Gun (string name) => Find (name).GetComponent<Gun_Info> ();
    static Database_Script Data_Script => Database_Script.Instance;

    [Fact]
    public void The_store_loads_the_save_and_dresses_the_hero_with_the_selected_gun ()
    {
        Store ();
        Assert.Equal ("2000", Text ("Coin_txt"));
        Assert.Equal ("100", Text ("Gem_txt"));
        // The skeleton's gun slot carries the selected gun's attachment, gun_1 for the starting
        // pistol.
        Assert.Equal ("gun_1", Data_Script.skeAnim.skeletonDataAsset.GetSkeletonData (true).FindSlot ("gun").attachmentName);
        // Opening the store plays its track and then stops the GamePlay track.
        Assert.Contains ("[sound] play Quirky Wacky by AudioAgent - AudioJungle_01\n[sound] stop Cloud_Patterns", Output.Replace ("\r", ""));
    }

    [Fact]
    public void Tabs_show_one_list_and_select_its_button ()
    {
        // Only the chosen tab's list is active, and its button alone uses the Select_SP sprite.
        Store ("send MenuStore Hero_SL");
        MenuStore menu = Find ("MenuStore").GetComponent<MenuStore> ();
        Assert.True (Active ("List_Hero"));
        Assert.False (Active ("List_Gun") || Active ("List_Item") || Active ("List_Shop") || Active ("List_Boss") || Active ("List_Status"));
        Assert.Equal ("Select_SP", menu.Hero.image.sprite.name);
        Assert.Equal ("UnSelect_SP", menu.Weapon.image.sprite.name);
        Run ("send MenuStore Status_SL");
        Assert.True (Active ("List_Status"));
        Assert.False (Active ("List_Hero"));
        Assert.Equal ("Select_SP", menu.Status.image.sprite.name);
    }

    [Fact]
    public void Guns_show_their_states_and_an_upgrade_raises_level_coins_and_damage ()
    {
        Store ();
        // The starting save holds a selected Pistol and a Rifle locked until level 5.
        Assert.Equal ("1.Pistol", Gun ("Pistol").Name_txt.text);
        Assert.True (Gun ("Pistol").Selected_Gun.activeSelf);
        Assert.Equal ("Unlock when level 5", Gun ("Rifle").Unlock_Gun.text);
        Assert.False (Gun ("Rifle").Buy_Gun.activeSelf);
        // One upgrade spends 1500 coins (2000 to 500), sets the level to 2, coin-per-hit and
        // damage to 3 and the price to 1950. The first Gun_Store line saves these as
        // semicolon-separated fields.
        Run ("send Pistol Up_Power");
        Assert.Equal (500, Data_Script.coin);
        Assert.Equal (2, PlayerPrefs.GetInt (Database_Script.Key_Level));
        Assert.Equal ("3", PlayerPrefs.GetString (Database_Script.Key_CoinCK));
        Assert.Equal ("3", PlayerPrefs.GetString (Database_Script.Key_Damage));
        Assert.Equal ("Price: 1950", Gun ("Pistol").Price_txt.text);
        Assert.Equal ("Attack Power: 3", Info_Player.Instance.Power_txt.text);
        Assert.Equal ("Pistol;3;1950;5;3", File.ReadAllLines (Path.Combine (Data, "Gun_Store"))[0]);
        // With 500 coins the 1950 upgrade is refused: coins and level stay put, and one ShortCoin
        // clone appears.
        Run ("send Pistol Up_Power");
        Assert.Equal (500, Data_Script.coin);
        Assert.Equal (1, Count ("ShortCoin(Clone)"));
        Assert.Equal (2, PlayerPrefs.GetInt (Database_Script.Key_Level));
    }

    [Fact]
    public void At_a_guns_LevelMax_the_next_gun_can_be_bought_selected_and_kept ()
    {
        Store ();
        // With level 4 and ample coins, one upgrade brings the Pistol to its max, which shows
        // Max_Level and the Rifle's Buy button.
        PlayerPrefs.SetInt (Database_Script.Key_Level, 4);
        Data_Script.coin = 1000000;
        Run ("send Pistol Up_Power");
        Assert.True (Gun ("Pistol").Max_Level.activeSelf);
        Assert.True (Gun ("Rifle").Buy_Gun.activeSelf);
        double price = Gun ("Rifle").Price;
        Run ("send Rifle Buy");
        // Coins drop by the 1500 upgrade plus the Rifle's price, and the buy leaves the saved
        // level at 6.
        Assert.Equal (1000000 - 1500 - price, Data_Script.coin);
        Assert.Equal (6, PlayerPrefs.GetInt (Database_Script.Key_Level));
        // Selecting the Rifle saves gun index 1 and its power as damage, turns the Pistol back to
        // Select and swaps the skeleton to gun_2. Reopening the store keeps all of this.
        Run ("send Rifle Select");
        Assert.Equal (1, PlayerPrefs.GetInt (Database_Script.Key_Gun));
        Assert.Equal (Gun ("Rifle").Power.ToString (), PlayerPrefs.GetString (Database_Script.Key_Damage));
        Assert.Equal (Gun_Info.Status.Select, Gun ("Pistol").Gun_State);
        Assert.Equal ("gun_2", Data_Script.skeAnim.skeletonDataAsset.GetSkeletonData (true).FindSlot ("gun").attachmentName);
        Run ("send MenuStore Exit", "send Game_Play_Control Store", "wait 0.1");
        Assert.Equal (Gun_Info.Status.Selected, Gun ("Rifle").Gun_State);
        Assert.True (Gun ("Pistol").Select_Gun.activeSelf);
    }

    [Fact]
    public void Items_level_up_for_coins_up_to_their_max ()
    {
        // Coin Up starts at level 1 for 100 coins. One Up spends 100 (2000 to 1900), saves 1 and
        // raises the price to 150.
        Store ("send MenuStore Item_SL");
        Item_Status coinUp = Find ("Item_CoinUp").GetComponent<Item_Status> ();
        Assert.Equal ("Coin Up", coinUp.Name_txt.text);
        Assert.Equal ("Lv.1", coinUp.Lv_txt.text);
        Assert.Equal ("Coins: 100", coinUp.Price_txt.text);
        Assert.Equal ("More coins for each hit", coinUp.Feature_txt.text);
        Run ("send Item_CoinUp Up");
        Assert.Equal (1900, Data_Script.coin);
        Assert.Equal (1, PlayerPrefs.GetInt (Item_Status.Key_ItemCoinUp));
        Assert.Equal ("Lv.2", coinUp.Lv_txt.text);
        Assert.Equal ("Coins: 150", coinUp.Price_txt.text);
        Item_Status red = Find ("Item_RedPotion").GetComponent<Item_Status> ();
        Data_Script.coin = 1000000;
        // Four Ups bring the red potion to level 4, its max: LevelMAX shows and LevelUp hides, and
        // a reopened store also hides the price.
        for (int i = 0; i < 4; i++) {
            Run ("send Item_RedPotion Up");
        }
        Assert.Equal (4, PlayerPrefs.GetInt (Item_Status.Key_ItemRed));
        Assert.True (red.LevelMAX.activeSelf);
        Assert.False (red.LevelUp.activeSelf);
        Run ("send MenuStore Exit", "send Game_Play_Control Store", "wait 0.1", "send MenuStore Item_SL");
        red = Find ("Item_RedPotion").GetComponent<Item_Status> ();
        Assert.True (red.LevelMAX.activeSelf);
        Assert.False (red.LevelUp.activeSelf || red.Price_txt.gameObject.activeSelf);
        // With 10 coins a critical upgrade is refused and its key stays 0.
        Data_Script.coin = 10;
        Run ("send Item_Critical Up");
        Assert.Equal (10, Data_Script.coin);
        Assert.Equal (0, PlayerPrefs.GetInt (Item_Status.Key_ItemCritical));
        Assert.Equal (1, Count ("ShortCoin(Clone)"));
    }

    [Fact]
    public void A_hero_bought_with_gems_fights_in_GamePlay ()
    {
        // Goku costs 50 gems (100 to 50). Coin_Gem stores coins and gems on two lines.
        Store ("send MenuStore Hero_SL", "send Hero_Goku Buy");
        Assert.Equal (50, Data_Script.Gem);
        Assert.Equal (1, PlayerPrefs.GetInt (Hero_Card.Key_HeroGoku));
        Assert.True (Find ("Hero_Goku").GetComponent<Hero_Card> ().Owned.activeSelf);
        Assert.Equal (new[] { "2000", "50" }, File.ReadAllLines (Path.Combine (Data, "Coin_Gem")));
        // With 50 gems left, Naruto is refused and its key stays 0.
        Run ("send Hero_Naruto Buy");
        Assert.Equal (50, Data_Script.Gem);
        Assert.Equal (0, PlayerPrefs.GetInt (Hero_Card.Key_HeroNaruto));
        Assert.Equal (1, Count ("ShortCoin(Clone)"));
        // Back in GamePlay the bought hero is active.
        Run ("send MenuStore Exit", "wait 0.1");
        Assert.True (Active ("Goku"));
    }

    [Fact]
    public void Bosses_are_locked_won_or_ready_and_Fighting_starts_the_fight ()
    {
        // A boss key of 1 shows Boss_1 won, Boss_2 ready and Boss_3 closed. Fighting loads
        // GamePlay with mode 1.
        PlayerPrefs.SetInt (Database_Script.Key_Boss, 1);
        Store ("send MenuStore Boss_SL");
        List_Boss Entry (string name) => Find (name).GetComponent<List_Boss> ();
        Assert.True (Entry ("Boss_1").Win.activeSelf);
        Assert.True (Entry ("Boss_2").Fight.activeSelf);
        Assert.True (Entry ("Boss_3").Not_Open.activeSelf);
        Run ("send Boss_2 Fighting");
        Assert.Equal ("GamePlay", Host.SceneName);
        Assert.Equal (1, PlayerPrefs.GetInt (Game_Play_Control.Key_Mode));
    }

    [Fact]
    public void The_status_tab_follows_each_purchase ()
    {
        Store ("send MenuStore Status_SL");
        Info_Player info = Info_Player.Instance;
        // Base stats are power 1, 1.05 coins per hit, 1% critical and 1.9 s auto fire. One Up each
        // moves them to 2%, 1.8 s and 1.1 coins.
        Assert.Equal ("Attack Power: 1", info.Power_txt.text);
        Assert.Equal ("Coin per hit: 1.05", info.Coin_txt.text);
        Assert.Equal ("Critical: 1%", info.Critical_txt.text);
        Assert.Equal ("Auto fire: 1.9s", info.AutoFire_txt.text);
        Run ("send MenuStore Item_SL", "send Item_Critical Up", "send Item_AutoFire Up", "send Item_CoinUp Up");
        Assert.Equal ("Critical: 2%", info.Critical_txt.text);
        Assert.Equal ("Auto fire: 1.8s", info.AutoFire_txt.text);
        Assert.Equal ("Coin per hit: 1.1", info.Coin_txt.text);
    }

    [Fact]
    public void Purchases_give_nothing_unpaid_and_their_goods_when_paid ()
    {
        // Without payment, RemoveAds and the first ruby set are declined and change nothing.
        Store ("send MenuStore Removeads", "send MenuStore Rubyset1");
        Assert.Contains ("[purchase] removeads: declined", Output);
        Assert.Equal (0, PlayerPrefs.GetInt ("RemoveAds"));
        Assert.Equal (100, Data_Script.Gem);
        // Once payment succeeds, RemoveAds is stored, and the two ruby sets raise gems from 100 to
        // 700, also written to the second line of Coin_Gem.
        Billing.Store.Paid = true;
        Run ("send MenuStore Removeads", "send MenuStore Rubyset1", "send MenuStore Rubyset2");
        Assert.Equal (1, PlayerPrefs.GetInt ("RemoveAds"));
        Assert.Equal (700, Data_Script.Gem);
        Assert.Equal ("700", File.ReadAllLines (Path.Combine (Data, "Coin_Gem"))[1]);
    }

    [Fact]
    public void The_grid_sizes_its_cells_to_the_width_over_the_count ()
    {
        Store ();
        // List_Gun's grid cells come out at 300 by 300.
        Assert.Equal (new Vector2 (300, 300), Find ("List_Gun").GetComponent<GripControl> ().Grip.cellSize);
    }
}

public class ScreenTests : Play
{
    [Fact]
    public void Settings_toggle_music_and_sound ()
    {
        // Music and sound start on. Control_Music saves 1, shows OffMusic and stops the track, and
        // a second press plays it again.
        GamePlay ("send Game_Play_Control Setting", "wait 0.1");
        Assert.True (Active ("OnMusic") && Active ("OnSound"));
        Run ("send Setting_Control Control_Music");
        Assert.Equal (1, PlayerPrefs.GetInt (MainGame.Key_Music));
        Assert.True (Active ("OffMusic"));
        Assert.EndsWith ("[sound] stop Cloud_Patterns", Output.TrimEnd ());
        Run ("send Setting_Control Control_Music");
        Assert.EndsWith ("[sound] play Cloud_Patterns", Output.TrimEnd ());
        // With sound off, Policy adds no click_07, the opposite of the PanelTests case.
        Run ("send Setting_Control Control_Sound");
        Assert.Equal (1, PlayerPrefs.GetInt (MainGame.Key_Sound));
        Assert.True (Active ("OffSound"));
        int clicks = Output.Split ("click_07").Length;
        Run ("send Game_Play_Control Policy");
        Assert.Equal (clicks, Output.Split ("click_07").Length);
    }

    [Fact]
    public void Missions_show_the_save_and_each_quest ()
    {
        // The mission screen shows the saved 2000 coins and 100 gems, and Quest_2 shows its name
        // and task.
        GamePlay ("send Game_Play_Control Mission", "wait 0.1");
        Assert.Equal ("2000", Text ("coin_txt"));
        Assert.Equal ("100", Text ("gem_txt"));
        Load_Mission quest = Find ("Quest_2").GetComponent<Load_Mission> ();
        Assert.Equal ("Quest 2", quest.Name_txt.text);
        Assert.Equal ("Beat a boss", quest.Mission_txt.text);
    }

    [Fact]
    public void UtilStrings_trims_and_escapes ()
    {
        // TrimSpace turns null into an empty string and trims spaces and tabs at both ends.
        // ReplaceUnsafeChars turns ampersands, apostrophes and quotes into entities, escaping an
        // existing entity's ampersand again.
        Assert.Equal ("", DarkTonic.MasterAudio.UtilStrings.TrimSpace (null));
        Assert.Equal ("a b", DarkTonic.MasterAudio.UtilStrings.TrimSpace (" a b \t"));
        Assert.Equal ("&amp;lt; &apos;x&apos; &quot;", DarkTonic.MasterAudio.UtilStrings.ReplaceUnsafeChars ("&lt; 'x' \""));
    }
}
