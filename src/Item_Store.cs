using UnityEngine;

public class Item_Store : MonoBehaviour
{
    public static string Key_UpSpeed = "Key_UpSpeed";
    public static string Key_Upcoin = "Key_Upcoin";
    public static string Key_UpCritical = "Key_UpCritical";
}
