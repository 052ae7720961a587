/*
 * Pushes the coin up and randomly left or right with an impulse of (±3, 5); Des destroys the
 * object.
 */
using UnityEngine;

public class Show_CoinKill : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if(Random.Range(0 , 2) == 0)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(3, 5), ForceMode2D.Impulse);
        }
        else
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-3, 5), ForceMode2D.Impulse);
        }    

    }    

    void Des()
    {
        Destroy(this.gameObject);
    }    
}
