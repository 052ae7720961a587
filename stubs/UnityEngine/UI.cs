// Stand-in for the Unity engine's UI, sprites, animation and audio. Nothing is drawn or heard:
// the values are kept, and what would be heard is printed.
using System;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Animator : Behaviour
    {
        public string state;
        public void Play (string stateName) => state = stateName;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play () => Console.WriteLine ("[sound] play " + clip.name);
        public void Stop () => Console.WriteLine ("[sound] stop " + clip.name);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Math.Clamp (value, 0, 1); }
        public void SetNativeSize () { }
    }

    public class Button : Behaviour
    {
        public Image image => GetComponent<Image> ();
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
    }
}
