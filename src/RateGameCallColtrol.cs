/*
 * Survives scene loads and spawns one of two prefabs on request: hc for index 1, vc for any other
 * index.
 */
using UnityEngine;

public class RateGameCallColtrol : MonoBehaviour
{
    public static RateGameCallColtrol Instance;
    public GameObject hc;
    public GameObject vc;
    void Awake ()
    {
        DontDestroyOnLoad (gameObject);
        Instance = this;
    }
    public void CallRate (int index)
    {
        if (index == 1) {
            Instantiate (hc);
        } else {
            Instantiate (vc);
        }
    }
}
