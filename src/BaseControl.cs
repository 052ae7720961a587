using UnityEngine;

public class BaseControl : MonoBehaviour
{
    public static BaseControl Instance;
    public BaseItem Coin_Base;
    public BaseItem Critical_Bases;
    public BaseItem AutoFire_Bases;

    void Awake ()
    {
        Instance = this;
    }
}
