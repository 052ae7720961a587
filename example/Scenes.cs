using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's five scenes, put together in code as the scene files would, with their inspector
/// values. Art, and UI that no script reads a value from, are blank placeholders.
/// </summary>
public static class Scenes
{
    static readonly string[] Sounds = {
        "ui_button_simple_click_07", "Cloud_Patterns", "River", "10_bgm_win", "11_bgm_lose",
        "Quirky Wacky by AudioAgent - AudioJungle_01", "bullet_impact_mud_02", "bullet_impact_mud_04",
        "bullet_impact_mud_08", "gun_submachine_silenced_shot_0_last_ tail",
        "gun_submachine_silenced_shot_0_preview", "collect_coin_04"
    };
    static readonly string[] Guns = { "gun_1", "gun_2", "gun_3", "gun_4", "gun_5" };

    // Assets that several scenes share.
    static readonly BaseItem CoinUp = Item ("Coin Up", "More coins for each hit", 5, 100, 10);
    static readonly BaseItem AutoFire = Item ("Auto Fire", "Shorter auto-fire interval", 0.1f, 150, 10);
    static readonly BaseItem Critical = Item ("Critical", "More critical hits", 1, 200, 10);

    public static void Register ()
    {
        Host.AddScene ("Menu", Menu);
        Host.AddScene ("GamePlay", GamePlay);
        Host.AddScene ("Store", Store);
        Host.AddScene ("Setting", Setting);
        Host.AddScene ("Mission", Mission);
    }

    static void Menu ()
    {
        GameObject manager = Obj ("Manager");
        Add<AudioControl> (manager).Sounds = Sounds.Select (s => {
            AudioSource source = manager.AddComponent<AudioSource> ();
            source.clip = new AudioClip { name = s };
            return source;
        }).ToArray ();
        Add<OnlineReward> (manager);
        RateController rate = Add<RateController> (manager);
        rate.Stars = Stars (rate.Rate.transform);
        Add<Particle> (manager);
        RateGameCallColtrol call = manager.AddComponent<RateGameCallColtrol> ();
        call.hc = Prefab ("hc");
        call.vc = Prefab ("vc");
        BaseControl bases = Add<BaseControl> (manager);
        bases.Coin_Base = CoinUp;
        bases.Critical_Bases = Critical;
        bases.AutoFire_Bases = AutoFire;
        Add<MainGame> (Obj ("MainGame"));
        Add<Control_obj> (Obj ("Loading"));
    }

    static void GamePlay ()
    {
        GameObject player = Obj ("Player", null, -5, 0, "Player");
        Player_Script script = player.AddComponent<Player_Script> ();
        player.AddComponent<Animator> ();
        player.AddComponent<Collider2D> ().size = new Vector2 (2, 6);
        script.skeAnim = player.AddComponent<Spine.Unity.SkeletonAnimator> ();
        script.Time_Shoot = 2;
        script.Gem_Gift = 5;
        script.Name_Guns = Guns;
        script.Bullet = Guns.Select ((g, i) => Bullet<Bullet_Script> ("Bullet_" + (i + 1), i == 4 ? "Bullet_UT" : "Untagged", b => b.Speed = 10 + i)).ToArray ();
        script.Target_Pos = Obj ("Target_Pos", player.transform, -4, 1).transform;
        script.Pig = Obj ("Pig", player.transform, -2, 3);
        script.Pig.AddComponent<Animator> ();
        foreach (string hero in new[] { "Goku", "Iron", "Luffy", "Naruto" }) {
            GameObject h = Obj (hero, player.transform, -6, 2);
            h.SetActive (false);
            h.AddComponent<Control_Shooting> ().Bullet = Bullet<Bullet_Hero> ("Bullet_" + hero, "Untagged", b => { b.Speed = 8; b.Min = -0.1f; b.Max = 0.2f; });
            typeof (Player_Script).GetField (hero).SetValue (script, h);
        }
        foreach (string panel in new[] { "Win", "Lose" }) {
            GameObject p = Obj (panel);
            p.SetActive (false);
            p.AddComponent<Control_obj> ();
            typeof (Player_Script).GetField (panel).SetValue (script, p);
        }
        Fill (script);

        GameObject[] bosses = new GameObject[10];
        for (int i = 0; i < bosses.Length; i++) {
            GameObject boss = bosses[i] = Obj ("Boss_" + (i + 1), null, 5, 0, "Boss");
            boss.SetActive (false);
            boss.AddComponent<Collider2D> ().size = new Vector2 (3, 8);
            boss.AddComponent<Animator> ();
            Boss_info info = boss.AddComponent<Boss_info> ();
            info.Health = 30 * (i + 1);
            info.Power = 2 * (i + 1);
            info.Limit_Enemy = 3;
            info.Pos_Kill = Obj ("Pos_Kill", boss.transform, 5, 3).transform;
            info.Pos_Enemy = Obj ("Pos_Enemy", boss.transform, 4, 0).transform;
            info.Pos_Shot = Obj ("Pos_Shot", boss.transform, 4, 1).transform;
            info.Enemys = new[] { 2, 2.5f, 3 }.Select (speed => Enemy (speed)).ToArray ();
            info.Bullet = Bullet<Bullet_Boss> ("Bullet_Boss", "Untagged", b => b.speed = 6);
            GameObject kill = Prefab ("Kill");
            kill.AddComponent<Show_CoinKill> ();
            kill.AddComponent<Rigidbody2D> ();
            info.Kill = kill.AddComponent<Text> ();
            Fill (info);
        }
        Add<Show_Boss> (Obj ("Show_Boss")).Boss = bosses;
        GamePlayControl ();
        Obj ("Panel_Reward").SetActive (false);
    }

    static void Store ()
    {
        Database_Script data = Add<Database_Script> (Obj ("Database_Script"));
        data.Guns = Guns;
        MenuStore menu = Obj ("MenuStore").AddComponent<MenuStore> ();
        GameObject[] tabs = new[] { "List_Gun", "List_Hero", "List_Item", "List_Shop", "List_Boss", "List_Status" }.Select (name => {
            GameObject tab = Obj (name);
            tab.SetActive (name == "List_Gun");
            typeof (MenuStore).GetField (name).SetValue (menu, tab);
            return tab;
        }).ToArray ();
        Fill (menu);

        List_Item guns = tabs[0].AddComponent<List_Item> ();
        guns.Count_Item = Guns.Length;
        GameObject card = Prefab ("Gun_Info");
        Gun_Info gun = card.AddComponent<Gun_Info> ();
        gun.Gun_Sp = Guns.Select (g => new Sprite { name = g }).ToArray ();
        gun.ShortCoin = Prefab ("ShortCoin");
        Fill (gun);
        guns.Item = card;
        GripControl grid = Add<GripControl> (tabs[0]);
        grid.rctTranform.rect = new Rect (0, 0, 900, 300);
        grid.Count_target = 3;
        Fill (guns);

        foreach (Item_Status.Item_Type type in System.Enum.GetValues<Item_Status.Item_Type> ()) {
            Item_Status item = Obj ("Item_" + type, tabs[2].transform).AddComponent<Item_Status> ();
            item.Item = type;
            item.Base = type switch {
                Item_Status.Item_Type.CoinUp => CoinUp,
                Item_Status.Item_Type.AutoFire => AutoFire,
                Item_Status.Item_Type.Critical => Critical,
                _ => Item (type.ToString (), "A " + type, 1, 300, 5)
            };
            item.ShortCoin = Prefab ("ShortCoin");
            Fill (item);
        }
        foreach (Hero_Card.Hero_Type type in System.Enum.GetValues<Hero_Card.Hero_Type> ()) {
            Hero_Card hero = Obj ("Hero_" + type, tabs[1].transform).AddComponent<Hero_Card> ();
            hero.Hero = type;
            hero.Price = 50 * ((int)type + 1);
            hero.ShortCoin = Prefab ("ShortCoin");
            Fill (hero);
        }
        for (int i = 0; i < 10; i++) {
            Fill (Obj ("Boss_" + (i + 1), tabs[4].transform).AddComponent<List_Boss> ()).Boss = (List_Boss.BOSS_type)i;
        }
        tabs[5].AddComponent<List_Status> ();
        Fill (Obj ("Info_Player").AddComponent<Info_Player> (), tabs[5].transform);
        IAPControl iap = Obj ("IAPControl").AddComponent<IAPControl> ();
        iap.Gem_Rubyset1 = 100;
        iap.Gem_Rubyset2 = 500;
    }

    static void Setting ()
    {
        Add<Setting_Control> (Obj ("Setting_Control"));
        GamePlayControl ();
    }

    static void Mission ()
    {
        Add<Control_Mission> (Obj ("Control_Mission"));
        string[] quests = { "Hit the boss 100 times", "Beat a boss", "Buy a new gun" };
        for (int i = 0; i < quests.Length; i++) {
            Load_Mission quest = Add<Load_Mission> (Obj ("Quest_" + (i + 1)));
            quest.index = i + 1;
            quest.content = quests[i];
        }
        Obj ("Mission").AddComponent<global::Mission> ();
        GamePlayControl ();
    }

    static void GamePlayControl ()
    {
        Game_Play_Control control = Add<Game_Play_Control> (Obj ("Game_Play_Control"));
        control.Gem = 20;
        GameObject table = Obj ("Rate_Table");
        table.SetActive (false);
        control.Stars = Stars (table.transform);
    }

    static Button[] Stars (Transform panel) =>
        Enumerable.Range (1, 5).Select (i => {
            GameObject star = Obj ("Star_" + i, panel);
            star.AddComponent<Image> ();
            return star.AddComponent<Button> ();
        }).ToArray ();

    static GameObject Enemy (float speed)
    {
        GameObject enemy = Prefab ("Enemy", "Enemy");
        enemy.AddComponent<Rigidbody2D> ();
        enemy.AddComponent<Collider2D> ().size = new Vector2 (1, 2);
        Enemy_Script script = Add<Enemy_Script> (enemy);
        script.Speed = speed;
        script.Health = 3;
        return enemy;
    }

    static GameObject Bullet<T> (string name, string tag, System.Action<T> set) where T : MonoBehaviour
    {
        GameObject bullet = Prefab (name, tag);
        bullet.AddComponent<Collider2D> ().size = new Vector2 (0.3f, 0.3f);
        set (Add<T> (bullet));
        return bullet;
    }

    static BaseItem Item (string name, string description, float scaleValue, int basePrice, float levelMax) =>
        new BaseItem { Name = name, descriptions = description, ScaleValue = scaleValue, basePrice = basePrice, scalePrice = 1.5f, LevelMax = levelMax, spr = new Sprite { name = name } };

    static GameObject Obj (string name, Transform parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var go = new GameObject (name) { tag = tag };
        if (parent) go.transform.parent = parent;
        go.transform.position = new Vector3 (x, y, 0);
        return go;
    }

    static GameObject Prefab (string name, string tag = "Untagged") => Host.Prefab (Obj (name, null, 0, 0, tag));

    static T Add<T> (GameObject go) where T : Component => Fill (go.AddComponent<T> ());

    // Gives every reference field still unset a blank child named after it: a GameObject starts
    // inactive; a Text, Image, Button or other component is active.
    static T Fill<T> (T component, Transform under = null) where T : Component
    {
        under = under ?? component.transform;
        foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
            if (field.GetValue (component) != null) {
                continue;
            }
            if (field.FieldType == typeof (GameObject)) {
                GameObject child = Obj (field.Name, under, under.position.x, under.position.y);
                child.SetActive (false);
                field.SetValue (component, child);
            } else if (field.FieldType == typeof (Transform)) {
                field.SetValue (component, Obj (field.Name, under, under.position.x, under.position.y).transform);
            } else if (typeof (Component).IsAssignableFrom (field.FieldType)) {
                GameObject child = Obj (field.Name, under, under.position.x, under.position.y);
                if (field.FieldType == typeof (Button) || typeof (Graphic).IsAssignableFrom (field.FieldType)) {
                    child.AddComponent<RectTransform> ();
                }
                if (field.FieldType == typeof (Button)) {
                    child.AddComponent<Image> ();
                }
                field.SetValue (component, child.AddComponent (field.FieldType));
            } else if (field.FieldType == typeof (Sprite)) {
                field.SetValue (component, new Sprite { name = field.Name });
            }
        }
        return component;
    }
}
