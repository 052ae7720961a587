using UnityEngine;

public class AudioControl : MonoBehaviour
{
    public static AudioControl Instance;
    public AudioSource[] Sounds;

    void Awake ()
    {
        Instance = this;
    }

    public void OpenSound (string name)
    {
        foreach (AudioSource sound in Sounds) {
            if (sound.clip.name == name) {
                sound.Play ();
            }
        }
    }

    public void StopSound (string name)
    {
        foreach (AudioSource sound in Sounds) {
            if (sound.clip.name == name) {
                sound.Stop ();
            }
        }
    }
}
