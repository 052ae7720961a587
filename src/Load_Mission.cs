/*
 * At start, fills a quest row's title from its index (index 3 shows "Quest 3") and its description
 * from content.
 */
using UnityEngine;
using UnityEngine.UI;
public class Load_Mission : MonoBehaviour
{

    public Text Name_txt, Mission_txt , Status_txt, Reward_txt;

    public GameObject Claim, Reset;
    public int index;
    public string content;
    void Start()
    {
        Name_txt.text = "Quest " + index;
        Mission_txt.text = content;
    }

}
