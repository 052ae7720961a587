/*
 * Player projectile with a fixed slope range of -0.17 to 0.3 that can land a critical hit on the
 * boss. Each boss hit rolls a per-mille chance built from the saved critical level and the
 * critical item's ScaleValue. A critical doubles the coin award in mode 0, or doubles the damage
 * in any other mode, and spawns a tilted marker. After a boss hit, a boss health of 0 or below
 * triggers the win. An enemy loses one health point per hit. The bullet grows every 0.1 s and dies
 * after four seconds, or in the first frame the player stops fighting.
 */
using UnityEngine;

public class Bullet_Script : MonoBehaviour
{
    public float Speed;
    public double Coin_CK;
    public double Gem;
    public double Power;
    public enum Type_Bullet
    {
        Bullet_Run,
        Bullet_Rota
    }
    public Type_Bullet Bullet;
    public GameObject Critical;
    public GameObject Effect;
    Vector2 Follow_direc;
    string writepath;
    // Start is called before the first frame update
    void Start ()
    {
        Follow_direc = new Vector2 (1f, Random.Range (-0.17f, 0.3f));
        writepath = Application.persistentDataPath + "/Coin_Gem";
        // Key_UpSpeed is a percentage: 50 adds half the speed.
        Speed += Speed * (PlayerPrefs.GetInt (Item_Store.Key_UpSpeed) / 100f);
        if (Bullet == Type_Bullet.Bullet_Rota) {
            Speed = Random.Range (-Speed, Speed + 1);
        }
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
            if (PlayerPrefs.GetInt (Game_Play_Control.Key_Mode) == 0) {
                // The roll is 1 to 1000 against (level + 1) × ScaleValue × 10. At level 4 with
                // ScaleValue 2 the threshold is 100, a 10% chance.
                if (Random.Range (1, 1001) <= ((PlayerPrefs.GetInt (Item_Status.Key_ItemCritical) + 1) * BaseControl.Instance.Critical_Bases.ScaleValue * 10)) {
                    if (PlayerPrefs.GetInt (MainGame.Key_Sound) == 0) {
                        AudioControl.Instance.OpenSound ("bullet_impact_mud_04");
                    }
                    // A critical doubles the coins credited and the amount shown, and shows it in
                    // red.
                    Player_Script.Instance.Update_Coin (writepath, Coin_CK * 2, Gem);
                    Boss_info.Instance.Show_Kill (Coin_CK * 2, Color.red);
                    // The marker is placed at the bullet collider's top-right corner with an
                    // integer tilt of -10 to 9 degrees. This script does not destroy it.
                    Instantiate (Critical, new Vector3 (transform.GetComponent<Collider2D> ().bounds.max.x, transform.GetComponent<Collider2D> ().bounds.max.y, 0), Quaternion.Euler (0, 0, Random.Range (-10, 10)));
                } else {
                    if (PlayerPrefs.GetInt (MainGame.Key_Sound) == 0) {
                        AudioControl.Instance.OpenSound ("bullet_impact_mud_08");
                    }
                    Player_Script.Instance.Update_Coin (writepath, Coin_CK, Gem);
                    Boss_info.Instance.Show_Kill (Coin_CK, Color.yellow);
                }
            } else {
                // The fight-mode roll uses the same formula, but doubles the damage instead of the
                // coins.
                if (Random.Range (1, 1001) <= ((PlayerPrefs.GetInt (Item_Status.Key_ItemCritical) + 1) * BaseControl.Instance.Critical_Bases.ScaleValue * 10)) {
                    if (PlayerPrefs.GetInt (MainGame.Key_Sound) == 0) {
                        AudioControl.Instance.OpenSound ("bullet_impact_mud_04");
                    }
                    Boss_info.Instance.Update_Health (Power * 2);
                    Instantiate (Critical, new Vector3 (transform.GetComponent<Collider2D> ().bounds.max.x, transform.GetComponent<Collider2D> ().bounds.max.y, 0), Quaternion.Euler (0, 0, Random.Range (-10, 10)));
                } else {
                    if (PlayerPrefs.GetInt (MainGame.Key_Sound) == 0) {
                        AudioControl.Instance.OpenSound ("bullet_impact_mud_08");
                    }
                    Boss_info.Instance.Update_Health (Power);
                }

            }

            // The win check reads health from the struck object's own Boss_info.
            if (target.gameObject.GetComponent<Boss_info> ().Health <= 0) {
                Player_Script.Instance.Win_Game ();
            }
            GameObject effect = Instantiate (Effect, new Vector3 (transform.GetComponent<Collider2D> ().bounds.max.x, transform.GetComponent<Collider2D> ().bounds.max.y, 0), Quaternion.identity);
            Destroy (effect, 0.2f);
            Destroy (gameObject);
        }
        if (target.tag == "Enemy") {
            if (PlayerPrefs.GetInt (MainGame.Key_Sound) == 0) {
                AudioControl.Instance.OpenSound ("bullet_impact_mud_08");
            }
            target.gameObject.GetComponent<Enemy_Script> ().Health--;
            target.gameObject.GetComponent<Enemy_Script> ().Update_Health ();
            GameObject effect = Instantiate (Effect, new Vector3 (transform.GetComponent<Collider2D> ().bounds.max.x, transform.GetComponent<Collider2D> ().bounds.max.y, 0), Quaternion.identity);
            Destroy (effect, 0.2f);
            Destroy (gameObject);
        }
    }

    void Scale_FlowTime ()
    {

        // Each tick adds 0.05 per axis, about 2.0 over the four-second lifetime.
        transform.localScale = new Vector3 (transform.localScale.x + 0.05f, transform.localScale.y + 0.05f, transform.localScale.z);
        Invoke ("Scale_FlowTime", 0.1f);
    }

}
