/*
 * Boss projectile that flies toward a point fixed at spawn: the player's position raised by a
 * whole number of units from 0 to 3. It deals Power to the player on contact. It is destroyed
 * after four seconds, or in the first frame the player is no longer fighting.
 */
using UnityEngine;

public class Bullet_Boss : MonoBehaviour
{
    public float speed;
    public double Power;
    public GameObject Effect;
    Vector3 Target;

    void Start ()
    {
        // The target is captured once, so the bullet does not track a player who moves after it
        // spawns.
        Target = new Vector3 (Player_Script.Instance.transform.position.x, Player_Script.Instance.transform.position.y + Random.Range (0, 4), 0);
        Destroy (gameObject, 4);
    }
    void Update ()
    {
        transform.position = Vector3.MoveTowards (transform.position, Target, speed * Time.deltaTime);
        if (Player_Script.Instance.Fight == false) {
            Destroy (gameObject);
        }
    }
    void OnTriggerEnter2D (Collider2D target)
    {
        if (target.tag == "Player") {
            // Damage is passed to Update_Health as a negative value. If health is already 0 or
            // below, the hit ends the game instead of dealing damage.
            if (Player_Script.Instance.Health > 0) {
                Player_Script.Instance.Update_Health (-Power);
            } else {
                Player_Script.Instance.Lose_Game ();
            }
            GameObject effect = Instantiate (Effect, new Vector3 (transform.GetComponent<Collider2D> ().bounds.min.x, transform.GetComponent<Collider2D> ().bounds.min.y, 0), Quaternion.identity);
            Destroy (effect, 0.2f);
            Destroy (gameObject);
        }
    }
}
