/*
 * Player projectile that flies along a random slope and grows every tenth of a second until it
 * hits something or expires after four seconds. When it hits the boss in mode 0 it awards Coin_CK
 * coins and shows them in yellow. In any other mode it subtracts Power from the boss's health.
 * After either boss hit, a boss health of 0 or below triggers the win. When it hits an enemy it
 * removes exactly one health point. Whatever fires the bullet sets Power and Coin_CK right after
 * instantiating it.
 */
using UnityEngine;

public class Bullet_Hero : MonoBehaviour
{
    public GameObject Effect;
    public double Coin_CK;
    public double Gem;
    public double Power;
    public float Speed;
    public enum Type_Bullet
    {
        Bullet_Run,
        Bullet_Rota
    }
    public Type_Bullet Bullet;
    Vector2 Follow_direc;
    public float Min;
    public float Max;
    string writepath;
    void Start ()
    {
        // X is fixed at 1, so the bullet always moves to the right in local space. The y value,
        // between Min and Max, sets the slope.
        Follow_direc = new Vector2 (1f, Random.Range (Min, Max));
        writepath = Application.persistentDataPath + "/Coin_Gem";
        // Key_UpSpeed is a percentage: 50 adds half the speed.
        Speed += Speed * (PlayerPrefs.GetInt (Item_Store.Key_UpSpeed) / 100f);

        if (Bullet == Type_Bullet.Bullet_Rota) {
            // Rota bullets replace their speed with a random value between -Speed and Speed + 1.
            // With Speed 10 that is -10 to 11, so some bullets fly backwards or barely move.
            Speed = Random.Range (-Speed, Speed + 1);
        }
        // Scale_FlowTime reschedules itself, adding 0.03 per axis every 0.1 s, which is about 1.2
        // over the four-second lifetime.
        Invoke ("Scale_FlowTime", 0.1f);
        Destroy (gameObject, 4f);
    }

    // Update is called once per frame
    void Update ()
    {
        transform.Translate (Follow_direc * Speed * Time.deltaTime);
        if (Player_Script.Instance.Fight == false) {
            Destroy (gameObject);
        }
    }
    void OnTriggerEnter2D (Collider2D target)
    {
        if (target.tag == "Boss") {
            if (PlayerPrefs.GetInt (MainGame.Key_Sound) == 0) {
                AudioControl.Instance.OpenSound ("bullet_impact_mud_02");
            }
            // Mode 0 turns hits into coin income instead of damage.
            if (PlayerPrefs.GetInt (Game_Play_Control.Key_Mode) == 0) {
                Player_Script.Instance.Update_Coin (writepath, Coin_CK, Gem);
                Boss_info.Instance.Show_Kill (Coin_CK, Color.yellow);
            } else {
                Boss_info.Instance.Update_Health (Power);
            }
            // The win check reads health from the Boss_info on the struck object, not from the
            // static Instance.
            if (target.gameObject.GetComponent<Boss_info> ().Health <= 0) {
                Player_Script.Instance.Win_Game ();
            }
            GameObject effect = Instantiate (Effect, new Vector3 (transform.GetComponent<Collider2D> ().bounds.max.x, transform.GetComponent<Collider2D> ().bounds.max.y, 0), Quaternion.identity);
            Destroy (effect, 0.2f);
            Destroy (gameObject);
        }
        if (target.tag == "Enemy") {
            if (PlayerPrefs.GetInt (MainGame.Key_Sound) == 0) {
                AudioControl.Instance.OpenSound ("bullet_impact_mud_02");
            }
            // An enemy loses one point per hit, whatever the bullet's Power.
            target.gameObject.GetComponent<Enemy_Script> ().Health--;
            target.gameObject.GetComponent<Enemy_Script> ().Update_Health ();
            GameObject effect = Instantiate (Effect, new Vector3 (transform.GetComponent<Collider2D> ().bounds.max.x, transform.GetComponent<Collider2D> ().bounds.max.y, 0), Quaternion.identity);
            Destroy (effect, 0.2f);
            Destroy (gameObject);
        }
    }
    void Scale_FlowTime ()
    {

        transform.localScale = new Vector3 (transform.localScale.x + 0.03f, transform.localScale.y + 0.03f, transform.localScale.z);
        Invoke ("Scale_FlowTime", 0.1f);
    }

}
