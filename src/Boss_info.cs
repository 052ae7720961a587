/*
 * Runs one boss encounter and picks its behaviour from the saved mode when Start runs. In mode 1
 * it shows the health bar and a start banner, and four seconds later Start_Attack puts the player
 * into the fighting state. In any other mode the boss idles while a self-restarting coroutine
 * spawns enemies up to Limit_Enemy. Player bullets reach the boss through the static Instance:
 * Update_Health subtracts damage and Show_Kill floats a number. Enemies share Count_Enemy with
 * this class and lower it when they die.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Boss_info : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so scripts that read it before this boss's first frame see whichever boss last
    /// ran Start.
    /// </summary>
    public static Boss_info Instance;
    public double Health;
    public double Power;
    /// <summary>
    /// Starting health, captured in Start and used as the denominator of the life bar fill.
    /// </summary>
    public double Health_Default;
    private Animator Boss_anim;
    public Text Kill;
    public Transform Pos_Kill;

    public GameObject[] Enemys;
    public Transform Pos_Enemy;
    private bool Attack = false;
    public GameObject Health_Ui;

    public GameObject Bullet;
    public GameObject Start_Fight;
    public Transform Pos_Shot;

    public Image Life_Bar;

    public int Count_Enemy;
    public int Limit_Enemy;
    // Start is called before the first frame update
    void Start ()
    {
        Instance = this;
        // Must be captured before any damage lands, so that the fill ratio starts at exactly 1.
        Health_Default = Health;
        Boss_anim = GetComponent<Animator> ();
        Check_Mode ();
    }
    public void Anim_Die ()
    {
        Boss_anim.Play ("Die");
    }
    void Des ()
    {
        Destroy (this.gameObject);
    }
    public void Anim_Beaten ()
    {
        Boss_anim.Play ("Beaten");
    }
    public void Show_Kill (double Count_Kill, Color color)
    {
        // The label is spawned as a child of Pos_Kill. The cast to long drops any fraction, so
        // 12.7 shows as "12".
        GameObject kill_label = Instantiate (Kill.gameObject, Pos_Kill);
        kill_label.GetComponent<Text> ().text = ((long)Count_Kill).ToString ();
        kill_label.GetComponent<Text> ().color = color;
    }
    IEnumerator Instan_enemy ()
    {
        // Each spawn attempt waits a random 1.5 to 3 seconds.
        yield return new WaitForSeconds (Random.Range (1.5f, 3));
        //Instan Enemy
        if (Count_Enemy < Limit_Enemy && Player_Script.Instance.Fight) {
            Count_Enemy++;
            // The prefab index also picks a vertical offset below Pos_Enemy in the switch. For
            // example, index 1 lands 2 to 2.5 units lower. Indexes above 9 keep the plain spawn
            // point.
            int rand = Random.Range (0, Enemys.Length);
            GameObject Enemy = Instantiate (Enemys[rand], Pos_Enemy.position, Quaternion.identity);
            switch (rand) {
                case 0:
                    Enemy.transform.position = new Vector3 (Pos_Enemy.position.x, Pos_Enemy.position.y + Random.Range (-1f, 0f), 0);
                    break;
                case 1:
                    Enemy.transform.position = new Vector3 (Pos_Enemy.position.x, Pos_Enemy.position.y + Random.Range (-2.5f, -2f), 0);
                    break;
                case 2:
                    Enemy.transform.position = new Vector3 (Pos_Enemy.position.x, Pos_Enemy.position.y + Random.Range (-2.5f, -2f), 0);
                    break;
                case 3:
                    Enemy.transform.position = new Vector3 (Pos_Enemy.position.x, Pos_Enemy.position.y + Random.Range (-1.5f, 0f), 0);
                    break;
                case 4:
                    Enemy.transform.position = new Vector3 (Pos_Enemy.position.x, Pos_Enemy.position.y + Random.Range (-2f, 0f), 0);
                    break;
                case 5:
                    Enemy.transform.position = new Vector3 (Pos_Enemy.position.x, Pos_Enemy.position.y + Random.Range (-1.5f, -0.5f), 0);
                    break;
                case 6:
                    Enemy.transform.position = new Vector3 (Pos_Enemy.position.x, Pos_Enemy.position.y + Random.Range (-1.5f, 0f), 0);
                    break;
                case 7:
                    Enemy.transform.position = new Vector3 (Pos_Enemy.position.x, Pos_Enemy.position.y + Random.Range (-1.5f, 0f), 0);
                    break;
                case 8:
                    Enemy.transform.position = new Vector3 (Pos_Enemy.position.x, Pos_Enemy.position.y + Random.Range (-1.5f, 0f), 0);
                    break;
                case 9:
                    Enemy.transform.position = new Vector3 (Pos_Enemy.position.x, Pos_Enemy.position.y + Random.Range (-1f, 0f), 0);
                    break;
            }
        }
        // The coroutine restarts itself instead of looping, so spawning goes on until Health is 0
        // or below.
        if (Health > 0) {
            StartCoroutine (Instan_enemy ());
        }
    }
    public void Update_Health (double Value)
    {
        Health -= Value;
        // The fill is current health over starting health, so 250 of 1000 gives 0.25. Image clamps
        // fillAmount to the range 0 to 1, so negative health shows as empty.
        Life_Bar.fillAmount = (float)(Health / Health_Default);
    }
    public void Check_Mode ()
    {
        Life_Bar.fillAmount = 1;
        // Fight is cleared first so that player and boss bullets destroy themselves during the
        // four-second intro.
        if (PlayerPrefs.GetInt (Game_Play_Control.Key_Mode) == 1) {
            Attack = true;
            Player_Script.Instance.Fight = false;
            Player_Script.Instance.Active_Fighting ();
            Health_Ui.SetActive (true);
            Start_Fight.SetActive (true);
            // Invoke works by method name, so renaming Start_Attack stops the fight from ever
            // starting.
            Invoke ("Start_Attack", 4f);
        } else {
            Boss_anim.Play ("idle");
            Health_Ui.SetActive (false);
            StartCoroutine (Instan_enemy ());
            Player_Script.Instance.Check_GiftPower ();
            Player_Script.Instance.Check_GiftSpeed ();
            Player_Script.Instance.Check_GiftAuto ();
        }

    }

    void Shoot ()
    {
        GameObject bulletheat = Instantiate (Bullet, Pos_Shot.position, Quaternion.identity);
        // Each boss bullet carries the boss's Power as the damage it deals to the player.
        bulletheat.GetComponent<Bullet_Boss> ().Power = Power;
    }
    void Start_Attack ()
    {
        // Setting Fight to true lets bullets survive and lets the spawn check pass.
        Player_Script.Instance.Fight = true;
        Start_Fight.SetActive (false);
        Player_Script.Instance.Check_GiftPower ();
        Player_Script.Instance.Check_GiftSpeed ();
        Player_Script.Instance.Check_GiftAuto ();
        Boss_anim.Play ("attack");
    }
}
