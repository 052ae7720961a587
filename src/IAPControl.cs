using UnityEngine;

public class IAPControl : MonoBehaviour
{
    public static IAPControl Instance;
    public int Gem_Rubyset1;
    public int Gem_Rubyset2;

    void Start ()
    {
        Instance = this;
    }

    public void BuyProductID (string productId)
    {
        // An unpaid answer gives nothing.
        if (!Billing.Store.Purchase (productId)) {
            return;
        }
        if (productId == "removeads") {
            PlayerPrefs.SetInt ("RemoveAds", 1);
        } else {
            Database_Script.Instance.Gem += productId == "Rubyset1" ? Gem_Rubyset1 : Gem_Rubyset2;
            Database_Script.Instance.Update_Coin (Application.persistentDataPath + "/Coin_Gem");
        }
    }
}
