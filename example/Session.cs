using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the host's part for one command: runs frames, passes on taps, clicks and keys, and calls a
/// method by name on an object as a button's OnClick or an animation event does.
/// </summary>
public static class Session
{
    public static void Start ()
    {
        Host.Reset ();
        Scenes.Register ();
        Host.Start ();
    }

    public static void Run (string line)
    {
        string[] words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault ()) {
            case "wait":
                for (int frames = (int)Math.Round (double.Parse (words[1], CultureInfo.InvariantCulture) / Host.FrameTime); frames > 0 && !Application.HasQuit; frames--) {
                    Host.Step ();
                }
                return;
            case "tap":
                Input.Tap (words.Length > 1 ? int.Parse (words[1]) : 1);
                break;
            case "click":
                Input.Click ();
                break;
            case "key":
                Input.Hold (Enum.Parse<KeyCode> (words[1]));
                break;
            case "send":
                Send (words[1], words[2], words.Length > 3 ? words[3] : null);
                break;
            case "show":
                Show ();
                return;
            case null:
                return;
            default:
                Console.WriteLine ("unknown command: " + line);
                return;
        }
        Host.Step ();
    }

    static void Send (string target, string method, string arg)
    {
        GameObject go = Host.Objects ().FirstOrDefault (o => o.name == target && o.activeInHierarchy);
        if (!go) {
            Console.WriteLine ("no active object " + target);
            return;
        }
        object value = null;
        if (double.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) {
            value = number;
        } else if (arg != null) {
            value = Host.Objects ().FirstOrDefault (o => o.name == arg);
        }
        go.SendMessage (method, value);
    }

    static void Show ()
    {
        Console.WriteLine ("== " + Host.SceneName);
        foreach (GameObject go in Host.Objects ().Where (o => o.activeInHierarchy)) {
            Text text = go.GetComponent<Text> ();
            Console.WriteLine (text ? go.name + ": " + text.text : go.name);
        }
    }
}
