/*
 * Runs the combat screen. Start reads or seeds the coin and gem file, then derives per-bullet
 * damage, coin per hit and the auto-fire interval from saved upgrade values. Touches and the
 * self-rescheduling Auto_Shoot both spawn bullets of the saved gun carrying those values. Fight
 * gates both paths: Win_Game, Lose_Game and Press_Pig clear it, and Continue, Exit, Not_Exit and a
 * finished reward video set it again. Three coroutines spend one boost charge per real second from
 * PlayerPrefs and restore base values when the count hits zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine;
using System.IO;
using Spine.Unity;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
public class Player_Script : MonoBehaviour
{
    public SkeletonAnimator skeAnim;
    public static Player_Script Instance;
    /// <summary>
    /// coin and Gem mirror the Coin_Gem file; Coin_click and Damage are copied onto every bullet at
    /// spawn, so changing them affects only later shots.
    /// </summary>
    public double coin, Coin_click, Damage , Gem;

    public Text Coint_txt, Gem_txt, Level_txt, Level_Boss_txt;
    public Text X2Power_txt, X2Speed_txt, Auto_txt;
    public Text Reward_txt , OnlineTime_txt;
    public Text Claim5_txt, Claim10_txt, Claim15_txt, Claim20_txt, Claim30_txt;   
    public GameObject Status_Game, Win, Lose, Fighting ; 
    public GameObject Give_Gift , Logo_Coin , Logo_Gem;
    public GameObject Claim5 , Claim10 , Claim15 , Claim20 , Claim30 , Signal , Quit;

    /// <summary>
    /// PlayerPrefs key holding the inspector Time_Shoot as saved in Awake, before Start subtracts
    /// upgrades, so Use_Auto can rebuild the normal interval once the auto boost ends.
    /// </summary>
    public static string Key_time_Shot = "Key_time_Shot";
    public double Health;
    public bool Fight = true;
    /// <summary>
    /// Coin_Need is the pig's coin reward, set from the level by Coin_Need_forup; Gem_Gift is the
    /// pig's gem reward.
    /// </summary>
    public double Coin_Need , Gem_Gift;
    public Image Life_bar;
    public GameObject []Bullet;
    public Transform Target_Pos, Pos;
    /// <summary>
    /// Path of the coin/gem file that every Update_Coin call here writes to; set in Start on both
    /// the first-run and later-run paths.
    /// </summary>
    public string Readpath;

    /// <summary>
    /// Name_Guns and Bullet are both indexed by the saved gun number, so each needs an entry for
    /// every gun index that can be saved.
    /// </summary>
    public string []Name_Guns;
    Animator My_Anim;
    /// <summary>
    /// Time_Shoot is the delay in seconds that Auto_Shoot passes to Invoke for its next call;
    /// Speed_Bullet is given to every spawned bullet.
    /// </summary>
    public float Time_Shoot , Speed_Bullet ;
    public GameObject Iron, Naruto, Luffy, Goku, Pig;

    public GameObject Effect_coin;
    /// <summary>
    /// Remembers which reward Press_Pig chose (0 gem, 1 coin) so HandleResult doubles the same
    /// kind.
    /// </summary>
    int index = 0;
    bool isPaused;
    /// <summary>
    /// Each flag is true while its countdown coroutine runs, so pressing a boost button again
    /// starts no second countdown that would spend two charges per second.
    /// </summary>
    bool Power_Counting, Speed_Counting, Auto_Counting;
    public Animator Effect_shoot;
    /// <summary>
    /// Turns on each hero object whose saved count is positive, then saves the unmodified
    /// Time_Shoot before Start lowers it.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        if (PlayerPrefs.GetInt(Hero_Card.Key_HeroGoku) > 0)
        {
            Goku.SetActive(true);
        }
        if (PlayerPrefs.GetInt(Hero_Card.Key_HeroIronMan) > 0)
        {
            Iron.SetActive(true);
        }
        if (PlayerPrefs.GetInt(Hero_Card.Key_HeroLuffy) > 0)
        {
            Luffy.SetActive(true);
        }
        if (PlayerPrefs.GetInt(Hero_Card.Key_HeroNaruto) > 0)
        {
            Naruto.SetActive(true);
        }
        PlayerPrefs.SetFloat(Key_time_Shot, Time_Shoot);
    }
    private void OnEnable()
    {
    }
    void Start()
    {
        My_Anim = GetComponent<Animator>();
        // First run seeds level 1 and base multipliers of "1", takes the starting balance from the
        // bundled Coin_Gem text asset and writes it to the persistent file; later runs read that
        // file instead.
        if (PlayerPrefs.GetInt(Database_Script.Key_SignFrist) <= 0) // Lần đầu vào game
        {
            PlayerPrefs.SetInt(Database_Script.Key_Level, 1);
            PlayerPrefs.SetInt(Database_Script.Key_SignFrist, 1);
            PlayerPrefs.SetString(Database_Script.Key_CoinCK, "1");
            PlayerPrefs.SetString(Database_Script.Key_Damage, "1");
     
            Read_Coin_Frist();
            StreamWriter writer = File.CreateText(Application.persistentDataPath + "/Coin_Gem");
            Readpath = Application.persistentDataPath + "/Coin_Gem";
            writer.WriteLine(coin);
            writer.WriteLine(Gem);
            writer.Close();
        }
        else
        {
            Readpath = Application.persistentDataPath + "/Coin_Gem";
            Load_Coin(Readpath);
        }
        // Music key 0 means music on; mode 0 starts one background track and any other mode starts
        // the other.
        if(PlayerPrefs.GetInt(MainGame.Key_Music) == 0)
        {
            AudioControl.Instance.StopSound("Quirky Wacky by AudioAgent - AudioJungle_01");
            if(PlayerPrefs.GetInt(Game_Play_Control.Key_Mode) == 0)
            {
                AudioControl.Instance.OpenSound("Cloud_Patterns");
            }
            else
            {
                AudioControl.Instance.OpenSound("River");
            }
        }    
        // The boss label shows (saved boss + 1) × 10, so a saved boss of 2 gives "Lv.30".
        Level_Boss_txt.text = "Lv." + ((PlayerPrefs.GetInt(Database_Script.Key_Boss) + 1) * 10).ToString();
        Level_txt.text = "Lv." + PlayerPrefs.GetInt(Database_Script.Key_Level);
        Coint_txt.text = ((long)coin).ToString();
        Gem_txt.text = ((long)Gem).ToString();
        // Coin per hit = saved base × (1 + (coin item level + 1) × ScaleValue / 100 + Upcoin / 100
        // + UpCritical / 100). For example, base 2, item level 4, ScaleValue 20, Upcoin 10 and
        // UpCritical 0 give 2 × (1 + 1 + 0.1) = 4.2.
        Coin_click = (System.Double.Parse(PlayerPrefs.GetString(Database_Script.Key_CoinCK)) * (1 + (PlayerPrefs.GetInt(Item_Status.Key_ItemCoinUp) + 1) * BaseControl.Instance.Coin_Base.ScaleValue / 100 + PlayerPrefs.GetInt(Item_Store.Key_Upcoin) / 100f + PlayerPrefs.GetInt(Item_Store.Key_UpCritical) / 100f)) ;
        // Damage = saved base × (1 + UpCritical / 100), so base 8 with UpCritical 25 gives 10.
        Damage = System.Double.Parse(PlayerPrefs.GetString(Database_Script.Key_Damage)) * (1+ (PlayerPrefs.GetInt(Item_Store.Key_UpCritical) / 100f));
        // Subtracts (auto-fire item level + 1) × ScaleValue seconds from the interval, so even
        // item level 0 counts as one step.
        Time_Shoot -= (PlayerPrefs.GetInt(Item_Status.Key_ItemAutoFire) + 1) * BaseControl.Instance.AutoFire_Bases.ScaleValue;

        // Sets the gun slot's attachment on the skeleton data, then re-initializes the animator so
        // the chosen gun is drawn.
        skeAnim.skeletonDataAsset.GetSkeletonData(true).FindSlot("gun").attachmentName = Name_Guns[PlayerPrefs.GetInt(Database_Script.Key_Gun)];
        skeAnim.Initialize(true);

        // Maximum health is level × 10; Update_Health and Reset use the same formula, so the bar
        // reads full at that value.
        Health = (PlayerPrefs.GetInt(Database_Script.Key_Level)) * 10;
        Speed_Bullet = Bullet[PlayerPrefs.GetInt(Database_Script.Key_Gun)].GetComponent<Bullet_Script>().Speed;
        // The first automatic shot comes after 3 seconds; from then on Auto_Shoot schedules
        // itself.
        Invoke("Auto_Shoot", 3f);
        StartCoroutine(Pig_Show());
        Coin_Need_forup();

        OnlineReward.Instance.Load_Time(OnlineTime_txt, Claim5, Claim10, Claim15, Claim20, Claim30 , Claim5_txt, Claim10_txt, Claim15_txt , Claim20_txt , Claim30_txt , Signal);

    }

    // Update is called once per frame
    void Update()
    {
        if (Fight == true)
        {
            Touch[] Touches = Input.touches;
            if (Touches.Length > 0)
            {
                for (int i = 0; i < Touches.Length; i++)
                {
                    // Counts only touches in their first frame, and none while a UI object is
                    // selected, so pressing a button does not also fire.
                    if (Touches[i].phase == TouchPhase.Began && !EventSystem.current.currentSelectedGameObject)
                    {
                        // The count is of all current touches: with one or two fingers down, the
                        // normal shot animation and sound play, and with three or more the heavier
                        // ones.
                        if (Touches.Length <= 2)
                        {
                            My_Anim.Play("shoot");
                            if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
                            {
                                AudioControl.Instance.OpenSound("gun_submachine_silenced_shot_0_last_ tail");
                            }    
                        }
                        else
                        {
                            My_Anim.Play("shoot2");
                            if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
                            {
                                AudioControl.Instance.OpenSound("gun_submachine_silenced_shot_0_preview");
                            }
                        }
                        Effect_shoot.Play("Spawn_Gun");
                        // Spawns the saved gun's prefab at Target_Pos and copies in the current
                        // damage, coin and speed, so any active boost applies to this bullet.
                        GameObject _Bullet = Instantiate(Bullet[PlayerPrefs.GetInt(Database_Script.Key_Gun)], Target_Pos.position, Quaternion.identity);
                        _Bullet.GetComponent<Bullet_Script>().Power = Damage;
                        _Bullet.GetComponent<Bullet_Script>().Coin_CK = Coin_click;
                        _Bullet.GetComponent<Bullet_Script>().Speed = Speed_Bullet;
                    }
                }
            }
        }  
        // Escape, which Unity also reports for the Android back button, shows the quit prompt;
        // Not_Exit hides it again.
        if (Input.GetKey(KeyCode.Escape))
        {
            Quit.SetActive(true);
        }    
    }
    /// <summary>
    /// Splits the bundled text on '\n'; its first two lines must parse as numbers, coin first and
    /// gem second.
    /// </summary>
    void Read_Coin_Frist()
    {
        TextAsset TxtFile = (TextAsset)Resources.Load("Coin_Gem");
        string[] Txtlines = TxtFile.text.Split('\n');
        coin = System.Double.Parse(Txtlines[0]);
        Gem = System.Double.Parse(Txtlines[1]);
    }
    /// <summary>
    /// Reads the same two-line layout that Update_Coin writes, coin first and gem second.
    /// </summary>
    void Load_Coin(string readpath)
    {
        StreamReader reader = new StreamReader(readpath);
        coin = System.Double.Parse(reader.ReadLine());
        Gem = System.Double.Parse(reader.ReadLine());
        reader.Close();
    }    
    /// <summary>
    /// Adds the given deltas to the balances, refreshes both labels and rewrites the file with the
    /// new totals. A StreamWriter opened on an existing path overwrites it, so the file keeps only
    /// these two lines.
    /// </summary>
    public void Update_Coin(string writepath , double _coin , double _Gem)
    {
        StreamWriter writer;
        if (!File.Exists(writepath))
        {
            writer = File.CreateText(writepath);
        }    
        else
        {
            writer = new StreamWriter(writepath);
        }    
        coin += _coin;
        Gem += _Gem;
        Coint_txt.text = ((long)coin).ToString();
        Gem_txt.text = ((long)Gem).ToString();
        writer.WriteLine(coin);
        writer.WriteLine(Gem);
        writer.Close();
    }
    /// <summary>
    /// Value is added, so a negative value lowers health. The fill is Health / (level × 10): for
    /// example, 15 at level 2 fills 0.75.
    /// </summary>
    public void Update_Health(double Value)
    {
        Health += Value;
        Life_bar.fillAmount = (float)(Health / (PlayerPrefs.GetInt(Database_Script.Key_Level) * 10));
    }
    public void Reset()
    {
        Life_bar.fillAmount = 1;
        Health = (PlayerPrefs.GetInt(Database_Script.Key_Level) * 10);
    }
    /// <summary>
    /// Ends combat and shows the win panel; a full-screen video ad follows unless "RemoveAds" is
    /// saved as positive.
    /// </summary>
    public void Win_Game()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Music) == 0)
        {
            AudioControl.Instance.StopSound("River");
            AudioControl.Instance.OpenSound("10_bgm_win");
        }
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.StopSound("gun_submachine_silenced_shot_0_preview");
        }
        Status_Game.SetActive(true);
        Win.SetActive(true);
        Fight = false;
        Fighting.SetActive(false);
        if(PlayerPrefs.GetInt("RemoveAds") <= 0)
        {
            Advertisement.Show("video") ;
        }    
    }
    public void Lose_Game()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Music) == 0)
        {
            AudioControl.Instance.StopSound("River");
            AudioControl.Instance.OpenSound("11_bgm_lose");
        }
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.StopSound("gun_submachine_silenced_shot_0_preview");
        }
        Status_Game.SetActive(true);
        Lose.SetActive(true);
        Fight = false;
        Fighting.SetActive(false);
    }    
    /// <summary>
    /// Hides both result panels and re-enables shooting. Fighting, hidden by Win_Game and
    /// Lose_Game, is turned back on by Active_Fighting.
    /// </summary>
    public void Continue()
    {
        Status_Game.SetActive(false);
        Lose.SetActive(false);
        Win.SetActive(false);
        Fight = true;
    }    
    /// <summary>
    /// Runs through Invoke and always reschedules itself with the current Time_Shoot, even while
    /// Fight is false. The loop therefore survives pauses, and a boosted or restored interval takes
    /// effect from the next call. Intervals of 0.2 s or less use the heavier animation and sound.
    /// </summary>
    void Auto_Shoot()
    {
        if (Fight == true)
        {
            if (Time_Shoot <= 0.2f)
            {
                if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
                {
                    AudioControl.Instance.OpenSound("gun_submachine_silenced_shot_0_preview");
                }
                My_Anim.Play("shoot2");
            }    
            else 
            {
                if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
                {
                    AudioControl.Instance.OpenSound("gun_submachine_silenced_shot_0_last_ tail");
                }
                My_Anim.Play("shoot");
            }
            Effect_shoot.Play("Spawn_Gun");
            GameObject _Bullet = Instantiate(Bullet[PlayerPrefs.GetInt(Database_Script.Key_Gun)], Target_Pos.position, Quaternion.identity);
            _Bullet.GetComponent<Bullet_Script>().Power = Damage;
            _Bullet.GetComponent<Bullet_Script>().Coin_CK = Coin_click;
            _Bullet.GetComponent<Bullet_Script>().Speed = Speed_Bullet;
        }    
        Invoke("Auto_Shoot", Time_Shoot);

    }    
    public void Active_Fighting()
    {
        Fighting.SetActive(true);
    }    
    /// <summary>
    /// With at least one saved auto charge, the interval drops to 0.15 s, and a countdown starts
    /// unless one is already running.
    /// </summary>
    public void Check_GiftAuto()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        if (PlayerPrefs.GetInt(MainGame.Key_AdsAuto) > 0)
        {
            Time_Shoot = 0.15f;
            if (!Auto_Counting)
            {
                StartCoroutine(Use_Auto());
            }
        }    
    }    
    public void Check_GiftSpeed()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        if (PlayerPrefs.GetInt(MainGame.Key_AdsSpeed) > 0)
        {
            // Resets to the prefab speed before doubling, so pressing again still gives 2× rather
            // than 4×.
            Speed_Bullet = Bullet[PlayerPrefs.GetInt(Database_Script.Key_Gun)].GetComponent<Bullet_Script>().Speed;
            Speed_Bullet = Speed_Bullet * 2;
            if (!Speed_Counting)
            {
                StartCoroutine(Use_Speed());
            }
        }    
    }
    public void Check_GiftPower()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        if (PlayerPrefs.GetInt(MainGame.Key_AdsPower) > 0)
        {
            // Both values are rebuilt from the saved bases with Start's formulas and then doubled,
            // so repeated presses do not compound.
            Damage = System.Double.Parse(PlayerPrefs.GetString(Database_Script.Key_Damage)) * (1 + (PlayerPrefs.GetInt(Item_Store.Key_UpCritical) / 100f)) * 2;
            Coin_click = (System.Double.Parse(PlayerPrefs.GetString(Database_Script.Key_CoinCK)) * (1 + (PlayerPrefs.GetInt(Item_Status.Key_ItemCoinUp) + 1) * BaseControl.Instance.Coin_Base.ScaleValue / 100 + PlayerPrefs.GetInt(Item_Store.Key_Upcoin) / 100f + PlayerPrefs.GetInt(Item_Store.Key_UpCritical) / 100f) ) * 2 ;
            if (!Power_Counting)
            {
                StartCoroutine(Use_Power());
            }
        }    
    }    
    IEnumerator Use_Power()
    {
        // One countdown at a time: a second Check_GiftPower while it runs starts no other.
        Power_Counting = true;
        // A charge is spent only while timeScale is above zero; the real-time wait keeps running
        // during a pause, so a paused game simply retries each second without spending.
        if (Time.timeScale > 0)
        {
            PlayerPrefs.SetInt(MainGame.Key_AdsPower, PlayerPrefs.GetInt(MainGame.Key_AdsPower) - 1);
            X2Power_txt.text = PlayerPrefs.GetInt(MainGame.Key_AdsPower).ToString();
            X2Power_txt.color = Color.red;

            // When the last charge is spent, Damage and Coin_click go back to Start's unboosted
            // values and the label resets.
            if (PlayerPrefs.GetInt(MainGame.Key_AdsPower) <= 0)
            {
                Damage = System.Double.Parse(PlayerPrefs.GetString(Database_Script.Key_Damage)) * (1 + (PlayerPrefs.GetInt(Item_Store.Key_UpCritical) / 100f));
                Coin_click = (System.Double.Parse(PlayerPrefs.GetString(Database_Script.Key_CoinCK)) * (1 + (PlayerPrefs.GetInt(Item_Status.Key_ItemCoinUp) + 1) * BaseControl.Instance.Coin_Base.ScaleValue / 100 + PlayerPrefs.GetInt(Item_Store.Key_Upcoin) / 100f + PlayerPrefs.GetInt(Item_Store.Key_UpCritical) / 100f));
                X2Power_txt.color = Color.white;
                X2Power_txt.text = "0";
            }    
        }    
        yield return new WaitForSecondsRealtime(1);
        Power_Counting = false;
        // Restarts while charges remain. StartCoroutine runs the new instance up to its first wait
        // at once, which sets the flag again before any button press can see it cleared.
        if (PlayerPrefs.GetInt(MainGame.Key_AdsPower) > 0)
        {
            StartCoroutine(Use_Power());
        }
        
    }    
    /// <summary>
    /// Same one-charge-per-second pattern as Use_Power; at zero, bullet speed returns to the saved
    /// gun prefab's speed.
    /// </summary>
    IEnumerator Use_Speed()
    {
        Speed_Counting = true;
        if (Time.timeScale > 0)
        {
            PlayerPrefs.SetInt(MainGame.Key_AdsSpeed, PlayerPrefs.GetInt(MainGame.Key_AdsSpeed) - 1);
            X2Speed_txt.text = PlayerPrefs.GetInt(MainGame.Key_AdsSpeed).ToString();
            X2Speed_txt.color = Color.red;

            if (PlayerPrefs.GetInt(MainGame.Key_AdsSpeed) <= 0)
            {
                Speed_Bullet = Bullet[PlayerPrefs.GetInt(Database_Script.Key_Gun)].GetComponent<Bullet_Script>().Speed;
                X2Speed_txt.color = Color.white;
                X2Speed_txt.text = "0";
            }
        }    
        yield return new WaitForSecondsRealtime(1);
        Speed_Counting = false;
        if (PlayerPrefs.GetInt(MainGame.Key_AdsSpeed) > 0)
        {
            StartCoroutine(Use_Speed());
        }
    }    
    /// <summary>
    /// Same pattern; at zero, the interval is rebuilt from the value saved in Awake, minus the same
    /// upgrade term Start applies.
    /// </summary>
    IEnumerator Use_Auto()
    {
        Auto_Counting = true;
        if (Time.timeScale > 0)
        {
            PlayerPrefs.SetInt(MainGame.Key_AdsAuto, PlayerPrefs.GetInt(MainGame.Key_AdsAuto) - 1);
            Auto_txt.text = PlayerPrefs.GetInt(MainGame.Key_AdsAuto).ToString();
            Auto_txt.color = Color.red;

            if (PlayerPrefs.GetInt(MainGame.Key_AdsAuto) <= 0)
            {
                Time_Shoot = PlayerPrefs.GetFloat(Key_time_Shot) - (PlayerPrefs.GetInt(Item_Status.Key_ItemAutoFire) + 1) * BaseControl.Instance.AutoFire_Bases.ScaleValue;
                Auto_txt.color = Color.white;
                Auto_txt.text = "0";
            }
        }    
        yield return new WaitForSecondsRealtime(1);
        Auto_Counting = false;
        if (PlayerPrefs.GetInt(MainGame.Key_AdsAuto) > 0)
        {
            StartCoroutine(Use_Auto());
        }
    }
    /// <summary>
    /// Every 60 real seconds, in mode 0 only, plays the pig's spawn animation; in other modes the
    /// loop keeps running but shows nothing.
    /// </summary>
    IEnumerator Pig_Show()
    {
        yield return new WaitForSecondsRealtime(60);
        if(PlayerPrefs.GetInt(Game_Play_Control.Key_Mode) == 0)
        {
            Pig.GetComponent<Animator>().Play("Spawn");
        }
        StartCoroutine(Pig_Show());
    }    
    public void Press_Pig()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("collect_coin_04");
        }
        Effect_coin.transform.position = Pig.transform.position;
        Effect_coin.SetActive(true);
        Pig.GetComponent<Animator>().Play("Idle_pig");
        // Random.Range with integers excludes the upper bound, so this yields 0 or 1 with equal
        // odds: 0 pays Gem_Gift, 1 pays Coin_Need.
        index = Random.Range(0 , 2);
        if (index == 0)
        {
            Logo_Gem.SetActive(true);
            Logo_Coin.SetActive(false);
            Reward_txt.text = "+" + ((long)Gem_Gift);
            Reward_txt.color = Color.red;
            // The single reward is credited at once; a later finished video in HandleResult adds
            // twice this amount on top.
            Update_Coin(Readpath, 0, Gem_Gift);

        }    
        else
        {
            Logo_Gem.SetActive(false);
            Logo_Coin.SetActive(true);
            Reward_txt.text = "+" + ((long)Coin_Need);
            Reward_txt.color = Color.yellow;
            Update_Coin(Readpath, Coin_Need , 0);
        }    
        // Stops shooting while the gift panel is open; Exit or a finished reward video resumes it.
        Fight = false;
        Give_Gift.SetActive(true);
    }    
    /// <summary>
    /// Level 1 needs 100 and level 2 needs 195. From level 3 the value is 1950 × 1.3^(level − 2):
    /// level 3 gives 2535 and level 4 about 3295.5.
    /// </summary>
    void Coin_Need_forup()
    {
        if(PlayerPrefs.GetInt(Database_Script.Key_Level) == 1)
        {
            Coin_Need = 100;
        }    
        else if(PlayerPrefs.GetInt(Database_Script.Key_Level) == 2)
        {
            Coin_Need = 195;
        }    
        else
        {
            Coin_Need = 1950 * Mathf.Pow (1.3f , (PlayerPrefs.GetInt(Database_Script.Key_Level) - 2));
        }    
    }    
    /// <summary>
    /// Closes the gift panel without the bonus and resumes shooting and normal time.
    /// </summary>
    public void Exit()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        Effect_coin.SetActive(false);
        Fight = true;
        Time.timeScale = 1;
        Give_Gift.SetActive(false);
    }    
    public void x2_Gift()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        // Shows the rewarded video only when an ad is ready; otherwise the press does nothing and
        // the panel stays open.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = HandleResult
            });
        }    
    }
    void HandleResult(ShowResult result)
    {
        // Only a finished video pays, adding double the reward kind Press_Pig chose. Any other
        // result leaves the panel open and adds nothing.
        if (result == ShowResult.Finished)
        {
            if (index == 0)
            {
                Update_Coin(Readpath, 0, Gem_Gift * 2);

            }
            else
            {

                Update_Coin(Readpath, Coin_Need * 2 , 0);
            }

            Effect_coin.SetActive(false);
            Fight = true;
            Time.timeScale = 1;
            Give_Gift.SetActive(false);
            Firebase.Analytics.FirebaseAnalytics.LogEvent(MainGame.Ads_PigReward);

        }
    }
    public void Exit_Game()
    {
        Application.Quit();

    }    
    /// <summary>
    /// Closes the quit prompt and resumes shooting at normal time.
    /// </summary>
    public void Not_Exit()
    {
        Fight = true;
        Time.timeScale = 1;
        Quit.SetActive(false);

    }    
}
