using System.IO;
using UnityEngine;

/// <summary>
/// The Store's gun list. Each line of Gun_Store holds one gun: name, power, price, LevelMax and
/// state, separated by ';'. The first visit reads the list shipped in Resources.
/// </summary>
public class List_Item : MonoBehaviour
{
    public static List_Item Instance;
    public int Count_Item;
    public GameObject Item;
    public Transform Content;
    public GameObject[] Item_Clone;

    void Start ()
    {
        Instance = this;
        string readpath = Application.persistentDataPath + "/Gun_Store";
        string[] lines = File.Exists (readpath) ? File.ReadAllLines (readpath) : ((TextAsset)Resources.Load ("Gun_Store")).text.Split ('\n');
        Item_Clone = new GameObject[Count_Item];
        for (int i = 0; i < Count_Item; i++) {
            string[] values = lines[i].Trim ().Split (';');
            Item_Clone[i] = Instantiate (Item, Content);
            Item_Clone[i].name = values[0];
            Gun_Info gun = Item_Clone[i].GetComponent<Gun_Info> ();
            gun.Id = i;
            gun.Name = values[0];
            gun.Power = double.Parse (values[1]);
            gun.Price = double.Parse (values[2]);
            gun.LevelMax = int.Parse (values[3]);
            gun.Gun_State = (Gun_Info.Status)int.Parse (values[4]);
            gun.ShowInfo ();
        }
    }

    public void WriteFile (string path)
    {
        StreamWriter writer = new StreamWriter (path);
        foreach (GameObject clone in Item_Clone) {
            Gun_Info gun = clone.GetComponent<Gun_Info> ();
            writer.WriteLine (gun.Name + ";" + gun.Power + ";" + gun.Price + ";" + gun.LevelMax + ";" + (int)gun.Gun_State);
        }
        writer.Close ();
    }
}
