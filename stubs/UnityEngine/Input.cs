// Stand-in for the Unity engine's input: the host passes taps, clicks and keys for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Ended }

    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Touch> taps = new List<Touch> ();
        static bool mouseDown;
        static KeyCode held;

        public static Touch[] touches => taps.ToArray ();
        public static bool GetMouseButtonDown (int button) => button == 0 && mouseDown;
        public static bool GetKey (KeyCode key) => key != KeyCode.None && held == key;

        // These hold for the next frame only. As in Unity, where mouse simulation with touches is on
        // by default, a tap also counts as a mouse click.
        public static void Tap (int count)
        {
            for (int i = 0; i < count; i++) taps.Add (new Touch { phase = TouchPhase.Began });
            mouseDown |= count > 0;
        }
        public static void Click () => mouseDown = true;
        public static void Hold (KeyCode key) => held = key;

        internal static void Clear ()
        {
            taps.Clear ();
            mouseDown = false;
            held = KeyCode.None;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem ();
        public GameObject currentSelectedGameObject;
    }
}
