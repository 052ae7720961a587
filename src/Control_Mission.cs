/*
 * Keeps a coin and gem balance in two fields, two UI labels and a two-line text file under the
 * persistent data path. The file is read once when the component starts.
 */
using System.IO;
using System.IO.IsolatedStorage;
using UnityEngine;
using UnityEngine.UI;

public class Control_Mission : MonoBehaviour
{
    public static Control_Mission Instance;
    public Text coin_txt , gem_txt;
    public double coin, gem;
    string path;
    private void Start()
    {
        Instance = this;
        path = Application.persistentDataPath + "/Coin_Gem";
        Load_Data(path);
    }
    /// <summary>
    /// Expects the file to already exist, with coin on the first line and gem on the second. The
    /// labels show the values truncated toward zero, so 12.9 reads as 12.
    /// </summary>
    void Load_Data(string _path)
    {
        StreamReader reader = new StreamReader(_path);
        coin = System.Double.Parse(reader.ReadLine());
        gem = System.Double.Parse(reader.ReadLine());
        coin_txt.text = ((long)coin).ToString();
        gem_txt.text = ((long)gem).ToString();
        reader.Close();
    }
    void Save_Data(string _path, double _coin, double _gem)
    {
        StreamWriter writer;
        if (!File.Exists(_path))
        {
            writer = File.CreateText(_path);
        }
        else
        {
            writer = new StreamWriter(_path);
        }
        coin += _coin;
        gem += _gem;
        coin_txt.text = ((long)coin).ToString();
        gem_txt.text = ((long)gem).ToString();
        writer.WriteLine(coin);
        writer.WriteLine(gem);
        writer.Close();
    }

}
