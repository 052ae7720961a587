/*
 * MonoBehaviour with an empty Start, so attaching it adds no behavior.
 */
using UnityEngine;

public class List_Status : MonoBehaviour
{
    

    void Start()
    {
        
    }

}
