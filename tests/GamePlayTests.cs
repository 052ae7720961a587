/*
 * Plays the main coin game through Play's scripted commands and checks the save, the HUD texts,
 * bullets, coins, critical hits, auto fire, heroes and the side enemies. PlayerPrefs seeded before
 * GamePlay shape each run. The Coin_Gem file under Data is read back to compare against the
 * player's coins. Host.Objects and Find look up live clones by their "(Clone)" names.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Play
{
    [Fact]
    public void First_start_seeds_the_save_and_shows_the_player ()
    {
        // The store upgrades at 50 give values in between. Damage is 1.5, between the plain 1 and
        // the boosted 2 of the boost tests. Bullet speed is 15, between 10 and 20.
        PlayerPrefs.SetInt (Hero_Card.Key_HeroGoku, 1);
        PlayerPrefs.SetInt (Item_Store.Key_Upcoin, 50);
        PlayerPrefs.SetInt (Item_Store.Key_UpCritical, 50);
        PlayerPrefs.SetInt (Item_Store.Key_UpSpeed, 50);
        GamePlay ();
        Assert.Equal (1, PlayerPrefs.GetInt (Database_Script.Key_Level));
        Assert.Equal ("1", PlayerPrefs.GetString (Database_Script.Key_CoinCK));
        Assert.Equal ("1", PlayerPrefs.GetString (Database_Script.Key_Damage));
        // The first start writes 2000 coins and then 100 gems to Coin_Gem, one value a line.
        Assert.Equal (new[] { "2000", "100" }, File.ReadAllLines (Path.Combine (Data, "Coin_Gem")));
        Assert.Equal ("Lv.1", Text ("Level_txt"));
        Assert.Equal ("Lv.10", Text ("Level_Boss_txt"));
        Assert.Equal ("2000", Text ("Coint_txt"));
        Assert.Equal ("100", Text ("Gem_txt"));
        Assert.Contains ("[sound] play Cloud_Patterns", Output);
        Assert.True (Active ("Goku"));
        Assert.False (Active ("Iron"));
        Assert.Equal ("gun_1", Player.skeAnim.skeletonDataAsset.GetSkeletonData (true).FindSlot ("gun").attachmentName);
        // Store upgrades below 100 % still count.
        Assert.Equal (2.05, Player.Coin_click, 3);
        Assert.Equal (1.5, Player.Damage, 3);
        Run ("tap", "wait 0.1");
        Assert.Equal (15, Find ("Bullet_1(Clone)").GetComponent<Bullet_Script> ().Speed);
    }

    [Fact]
    public void A_second_start_reads_the_save_the_first_wrote ()
    {
        GamePlay ("tap", "wait 2");
        double coin = Player.coin;
        Assert.True (coin > 2000);
        // GamePlay starts a second time in the same test. The coins the first session earned must
        // come back and show without decimals.
        GamePlay ();
        Assert.Equal (coin, Player.coin);
        Assert.Equal (((long)coin).ToString (), Text ("Coint_txt"));
    }

    [Fact]
    public void A_tap_fires_a_bullet_that_pays_coins_on_the_boss ()
    {
        GamePlay ("tap", "wait 2");
        Assert.Equal ("shoot", Player.GetComponent<Animator> ().state);
        // One hit in a hundred is critical (see the next test).
        Text kill = Find ("Kill(Clone)").GetComponent<Text> ();
        bool critical = kill.color.Equals (Color.red);
        // A plain hit adds 1.05 coins and a critical one 2.1. So one hit leaves 2001.05 or 2002.1,
        // and Kill shows 1 in yellow or 2 in red.
        Assert.Equal (critical ? 2002.1 : 2001.05, Player.coin, 3);
        Assert.Equal (critical ? "2" : "1", kill.text);
        Assert.Equal (critical ? Color.red : Color.yellow, kill.color);
        Assert.Equal (Player.coin, double.Parse (File.ReadAllLines (Path.Combine (Data, "Coin_Gem"))[0]));
        // With no wait, three taps leave three bullets in flight and switch the animation to
        // shoot2.
        Run ("tap 3");
        Assert.Equal ("shoot2", Player.GetComponent<Animator> ().state);
        Assert.Contains ("[sound] play gun_submachine_silenced_shot_0_preview", Output);
        Assert.Equal (3, Count ("Bullet_1(Clone)"));
    }

    [Fact]
    public void A_critical_hit_doubles_the_coins_and_a_selected_UI_object_stops_taps ()
    {
        PlayerPrefs.SetInt (Item_Status.Key_ItemCritical, 99);
        GamePlay ("tap", "wait 2");
        Assert.Equal (2002.1, Player.coin, 3);
        Assert.Equal (Color.red, Find ("Kill(Clone)").GetComponent<Text> ().color);
        Assert.Contains ("[sound] play bullet_impact_mud_04", Output);
        // With a UI object selected in the EventSystem, the next tap fires no bullet.
        EventSystem.current.currentSelectedGameObject = Find ("Game_Play_Control");
        Run ("tap");
        Assert.Equal (0, Count ("Bullet_1(Clone)"));
    }

    [Fact]
    public void Auto_fire_shoots_every_interval_shortened_by_the_item ()
    {
        PlayerPrefs.SetInt (Item_Status.Key_ItemAutoFire, 4);
        GamePlay ();
        Assert.Equal (1.5f, Player.Time_Shoot, 3);
        // Counts auto shots by splitting the accumulated Output on the auto-fire sound line.
        int Shots () => Output.Split ("[sound] play gun_submachine_silenced_shot_0_last_ tail").Length - 1;
        // The waits add up, which puts the first auto shot between 2.8 and 3.1 seconds and the
        // second between 4.4 and 4.7. That is about one 1.5-second interval apart.
        Run ("wait 2.8");
        Assert.Equal (0, Shots ());
        Run ("wait 0.3");
        Assert.Equal (1, Shots ());
        Run ("wait 1.3");
        Assert.Equal (1, Shots ());
        Run ("wait 0.3");
        Assert.Equal (2, Shots ());
    }

    [Fact]
    public void Bought_heroes_fire_their_own_bullets_on_a_click ()
    {
        PlayerPrefs.SetInt (Hero_Card.Key_HeroLuffy, 1);
        // With Luffy bought, a click fires a Bullet_Luffy and no Bullet_1, and its hit pays the
        // plain 1.05.
        GamePlay ("click");
        Assert.Equal (1, Count ("Bullet_Luffy(Clone)"));
        Assert.Equal (0, Count ("Bullet_1(Clone)"));
        Run ("wait 2");
        Assert.Equal (2001.05, Player.coin, 3);
        // A tap also counts as a click, and fires once.
        Run ("tap");
        Assert.Equal (1, Count ("Bullet_Luffy(Clone)"));
    }

    [Fact]
    public void Enemies_come_up_to_the_limit_and_take_coins_at_the_player ()
    {
        GamePlay ();
        GameObject first;
        while (!(first = Find ("Enemy(Clone)"))) {
            Run ("wait 0.1");
        }
        // At any frame rate an enemy walks Speed units a second.
        Host.FrameTime = 1f / 60;
        try {
            Run ("wait 0.1");
            float x = first.transform.position.x;
            Run ("wait 1");
            Assert.Equal (-first.GetComponent<Enemy_Script> ().Speed, first.transform.position.x - x, 3);
        } finally {
            // FrameTime is set back even when an assertion fails, so the 1/60 frame time does not
            // carry into later tests.
            Host.FrameTime = 1f / 30;
        }
        Run ("wait 10");
        Boss_info boss = Boss_info.Instance;
        var enemies = Host.Objects ().Where (o => o.name == "Enemy(Clone)").ToList ();
        // Live Enemy clones stay between one and Limit_Enemy and match Count_Enemy. A Coin_txt
        // clone reading -1 shows an enemy took a coin.
        Assert.InRange (enemies.Count, 1, boss.Limit_Enemy);
        Assert.Equal (enemies.Count, boss.Count_Enemy);
        Assert.Contains (Host.Objects (), o => o.name == "Coin_txt(Clone)" && o.GetComponent<Text> ().text == "-1");
    }

    [Fact]
    public void Each_bullet_takes_one_enemy_health_and_a_dead_enemy_frees_its_slot ()
    {
        GamePlay ("wait 3.5");
        GameObject enemy = EnemyInFront ();
        Enemy_Script script = enemy.GetComponent<Enemy_Script> ();
        float health = script.Health;
        Run ("tap", "wait 0.2");
        Assert.Equal (health - 1, script.Health);
        // The enemy bar shows health over 3, so 2 left gives 0.667.
        Assert.Equal ((health - 1) / 3, script.Health_im.fillAmount, 3);
        // Three bullets that hit at once free the slot once.
        Run ("tap 3", "wait 0.2");
        // Count_Enemy must drop once, not three times, so it still equals the live clones.
        Assert.False (enemy);
        Assert.Equal (Count ("Enemy(Clone)"), Boss_info.Instance.Count_Enemy);
    }

    [Fact]
    public void A_Bullet_UT_kills_an_enemy_at_once ()
    {
        // Gun index 4 fires Bullet_5 clones, one more than the index.
        PlayerPrefs.SetInt (Database_Script.Key_Gun, 4);
        GamePlay ("wait 3.5");
        GameObject enemy = EnemyInFront ();
        Run ("tap", "wait 0.2");
        Assert.False (enemy);
        Assert.Equal (Count ("Enemy(Clone)"), Boss_info.Instance.Count_Enemy);
        // A bullet fired before the enemy came frees its slot too.
        GamePlay ("tap");
        GameObject bullet = Find ("Bullet_5(Clone)");
        bullet.transform.position = new Vector3 (-50, 1, 0);
        enemy = EnemyInFront ();
        enemy.transform.position = bullet.transform.position + new Vector3 (1, 0, 0);
        Run ("wait 0.2");
        Assert.False (enemy);
        Assert.Equal (Count ("Enemy(Clone)"), Boss_info.Instance.Count_Enemy);
    }

    // Waits for a side enemy and puts it just in front of the gun.
    static GameObject EnemyInFront ()
    {
        GameObject enemy;
        while (!(enemy = Find ("Enemy(Clone)"))) {
            Run ("wait 0.1");
        }
        // One unit right of Target_Pos is close enough that a bullet fired by the callers reaches
        // the enemy within their 0.2-second waits.
        enemy.transform.position = Player.Target_Pos.position + new Vector3 (1, 0, 0);
        return enemy;
    }
}
