/*
 * Walking enemy that moves left at Speed until it touches the player. From then on it takes
 * Coin_click coins from the player every 2.5 seconds while the player has any. Bullets lower
 * Health and call Update_Health, which refreshes the bar and destroys the enemy once it reaches
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;
public class Enemy_Script : MonoBehaviour
{
    public float Speed;
    Rigidbody2D My_Body;
    bool Move = true;
    bool Dead;
    public float Health;
    public float Health_before;
    public Text Coin_txt;
    string writepath;
    public Image Health_im;
    // Use this for initialization
    void Start ()
    {
        My_Body = GetComponent<Rigidbody2D> ();
        writepath = Application.persistentDataPath + "/Coin_Gem";
        // Starting health, kept as the denominator for the health bar.
        Health_before = Health;
    }

    // Update is called once per frame
    void Update ()
    {
        if (Move == true) {
            // Velocity is set every frame, so pushes do not build up. Once Move turns false the
            // enemy never walks again.
            My_Body.velocity = new Vector2 (Speed * -1, 0);
        } else {
            My_Body.velocity = new Vector2 (0, 0);
        }

    }
    void OnTriggerEnter2D (Collider2D target)
    {
        if (target.tag == "Player") {
            Move = false;
            // Draining starts only if the player has coins at the moment of contact.
            if (Player_Script.Instance.coin > 0) {
                Invoke ("attack_Player", 0f);
            }
        }
        if (target.tag == "Bullet_UT") {
            // A Bullet_UT kills the enemy outright and is itself destroyed.
            Health = 0f;
            Destroy (target.gameObject);
            if (Health <= 0) {
                Update_Health ();
            }
        }
    }
    void attack_Player ()
    {
        Text lost_label = Instantiate (Coin_txt, Player_Script.Instance.Pos);
        lost_label.text = "-" + (long)Player_Script.Instance.Coin_click;
        lost_label.color = Color.red;

        Player_Script.Instance.Update_Coin (writepath, -Player_Script.Instance.Coin_click, 0);
        // Draining repeats while coins remain. An overshoot is reset to 0 and saved: 30 coins with
        // Coin_click 50 gives -20, which becomes 0.
        if (Player_Script.Instance.coin > 0) {
            Invoke ("attack_Player", 2.5f);
        } else {
            Player_Script.Instance.coin = 0;
            Player_Script.Instance.Update_Coin (writepath, 0, 0);
        }
    }
    public void Update_Health ()
    {
        Health_im.fillAmount = Health / Health_before;
        if (Health <= 0 && !Dead) {
            // Decrementing Count_Enemy frees a slot, so Boss_info can spawn another enemy. Only the
            // first hit that empties the health frees it: more may land in the same frame.
            Dead = true;
            Boss_info.Instance.Count_Enemy--;
            Destroy (gameObject);
        }
    }
}
