using UnityEngine;
using UnityEngine.EventSystems;

public class Control_Shooting : MonoBehaviour
{
    public GameObject Bullet;
    // Update is called once per frame
    void Update ()
    {
        Touch[] touches = Input.touches;
        if (touches.Length > 0) {
            for (int i = 0; i < touches.Length; i++) {
                if (touches[i].phase == TouchPhase.Began) {
                    // A touch that begins while a UI object is selected fires nothing.
                    if (!EventSystem.current.currentSelectedGameObject) {
                        // Damage and Coin_click are copied at spawn time, so upgrades do not
                        // affect bullets already in flight.
                        GameObject bulletheat = Instantiate (Bullet, transform.position, Quaternion.identity);
                        bulletheat.GetComponent<Bullet_Hero> ().Power = Player_Script.Instance.Damage;
                        bulletheat.GetComponent<Bullet_Hero> ().Coin_CK = Player_Script.Instance.Coin_click;

                    }
                }
            }
        }
        // Mouse clicks fire without checking for a selected UI object. A touch also counts as a click,
        // so a frame with touches fires through them alone.
        if (touches.Length == 0 && Input.GetMouseButtonDown (0)) {
            GameObject bulletheat = Instantiate (Bullet, transform.position, Quaternion.identity);
            bulletheat.GetComponent<Bullet_Hero> ().Power = Player_Script.Instance.Damage;
            bulletheat.GetComponent<Bullet_Hero> ().Coin_CK = Player_Script.Instance.Coin_click;
        }
    }
}
