/*
 * Activates only the boss whose index matches the saved Key_Boss and deactivates the rest. It runs
 * once at Start and again each time a fight ends.
 */
using UnityEngine;

public class Show_Boss : MonoBehaviour
{
    public static Show_Boss Instance;
    public GameObject[] Boss;
    // Start is called before the first frame update
    void Start ()
    {
        Instance = this;
        Show ();
    }

    public void Show ()
    {
        for (int i = 0; i < Boss.Length; i++) {
            // If the saved index is beyond the array, every boss is deactivated.
            if (i == PlayerPrefs.GetInt (Database_Script.Key_Boss)) {
                Boss[i].SetActive (true);

            } else {
                Boss[i].SetActive (false);
            }
        }
    }

}
