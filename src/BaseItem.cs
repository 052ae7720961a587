/*
 * Data asset describing an upgradeable item, created from Unity's asset menu with editable base
 * and scaling values.
 */
using UnityEngine;

[CreateAssetMenu ()]
public class BaseItem : ScriptableObject
{
    public string Name;
    public Sprite spr;
    public string descriptions;
    public float baseValue;
    public int basePrice;
    public float ScaleValue;
    public float scalePrice;
    public float LevelMax;
}
