/*
 * Keeps the saved coin and gem totals on the main screen. Start loads them from a two-line file
 * under persistentDataPath and shows them on text labels. Update_Coin rewrites that file from the
 * current fields. The static PlayerPrefs keys are shared with other scripts, and Show_Gun applies
 * the saved gun choice to a Spine skeleton slot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using Spine.Unity;

public class Database_Script : MonoBehaviour
{
    public static Database_Script Instance;
    public static string Key_Gun = "Key_Gun";
    public static string Key_Level = "Key_Level";
    public static string Key_Boss = "Key_Boss";
    public static string Key_SignFrist = "Key_SignFrist";
    public static string Key_CoinCK = "Key_CoinCK";
    public static string Key_Damage = "Key_Damage";
    public string[] Guns;
    public Text Coin_txt, Gem_txt;

    public double coin;
    public double Gem;
    string streamcoin;
    public SkeletonAnimator skeAnim;
    // Use this for initialization
    void Start ()
    {
        Instance = this;
        streamcoin = Application.persistentDataPath + "/Coin_Gem";
        Load_Coin (streamcoin);
        Show_Gun ();
        if (PlayerPrefs.GetInt (MainGame.Key_Music) == 0) {
            AudioControl.Instance.OpenSound ("Quirky Wacky by AudioAgent - AudioJungle_01");
            AudioControl.Instance.StopSound ("Cloud_Patterns");
        }
    }

    void Load_Coin (string readpath)
    {
        // The file holds coins on its first line and gems on its second. A missing file or an
        // unparsable line throws here.
        StreamReader r = new StreamReader (readpath);
        coin = double.Parse (r.ReadLine ());
        Gem = double.Parse (r.ReadLine ());
        Coin_txt.text = ((long)coin).ToString ();
        Gem_txt.text = ((long)Gem).ToString ();
        r.Close ();
    }
    public void Update_Coin (string writepath)
    {
        StreamWriter w;
        // Both branches start writing from an empty file, so earlier contents are replaced.
        if (!File.Exists (writepath)) {
            w = File.CreateText (writepath);
        } else {
            w = new StreamWriter (writepath);
        }
        // Callers set coin and Gem beforehand; this method only displays and saves them.
        Coin_txt.text = ((long)coin).ToString ();
        Gem_txt.text = ((long)Gem).ToString ();
        w.WriteLine (coin);
        w.WriteLine (Gem);
        w.Close ();
    }
    public void Show_Gun ()
    {
        // Sets the gun slot's attachment name from Guns at the saved index, which is 0 when unset.
        // Initialize(true) rebuilds the skeleton so the change shows.
        skeAnim.skeletonDataAsset.GetSkeletonData (true).FindSlot ("gun").attachmentName = Guns[PlayerPrefs.GetInt (Key_Gun)];
        skeAnim.Initialize (true);
    }

}
