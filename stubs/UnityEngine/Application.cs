// Stand-in for the Unity engine's application, saved preferences, resources and scene manager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Application
    {
        // The folder named by TAPSHOOTER_DATA, else one under the user's local application data.
        public static string persistentDataPath {
            get {
                string path = Environment.GetEnvironmentVariable ("TAPSHOOTER_DATA");
                if (string.IsNullOrEmpty (path))
                    path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "TapShooter");
                Directory.CreateDirectory (path);
                return path;
            }
        }

        public static bool HasQuit { get; internal set; }

        public static int loadedLevel => Host.sceneIndex;

        public static void OpenURL (string url) => Console.WriteLine ("[url] " + url);

        public static void Quit ()
        {
            Console.WriteLine ("[quit]");
            HasQuit = true;
        }
    }

    // Kept as lines of "type key value" in a file in persistentDataPath, written on each change.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object> ();
        static string loadedFrom;

        static string File => Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, object> Values {
            get {
                if (loadedFrom != File) {
                    loadedFrom = File;
                    values.Clear ();
                    if (System.IO.File.Exists (File))
                        foreach (string[] p in System.IO.File.ReadAllLines (File).Select (l => l.Split ('\t')))
                            values[p[1]] = p[0] == "i" ? int.Parse (p[2]) : p[0] == "f" ? float.Parse (p[2]) : (object)p[2];
                }
                return values;
            }
        }

        static void Set (string key, object value)
        {
            Values[key] = value;
            System.IO.File.WriteAllLines (File, values.Select (v => (v.Value is int ? "i" : v.Value is float ? "f" : "s") + "\t" + v.Key + "\t" + v.Value));
        }

        public static int GetInt (string key) => Values.TryGetValue (key, out object v) && v is int i ? i : 0;
        public static float GetFloat (string key) => Values.TryGetValue (key, out object v) && v is float f ? f : 0;
        public static string GetString (string key) => Values.TryGetValue (key, out object v) && v is string s ? s : "";
        public static void SetInt (string key, int value) => Set (key, value);
        public static void SetFloat (string key, float value) => Set (key, value);
        public static void SetString (string key, string value) => Set (key, value);

        public static void DeleteAll ()
        {
            Values.Clear ();
            System.IO.File.Delete (File);
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    // Loads name.txt from the Resources folder copied beside the game.
    public static class Resources
    {
        public static Object Load (string path)
        {
            string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
            return System.IO.File.Exists (file) ? new TextAsset { name = path, text = System.IO.File.ReadAllText (file) } : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene (string sceneName) => Host.LoadScene (sceneName);
        public static void LoadScene (int sceneBuildIndex) => Host.LoadScene (sceneBuildIndex);
    }
}
