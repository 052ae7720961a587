/*
 * Keeps this component's GameObject alive across scene loads once Start runs.
 */
using UnityEngine;

public class Particle : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(this);
    }


}
