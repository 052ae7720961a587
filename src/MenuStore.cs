/*
 * Switches the store screen between six tabs. Each *_SL handler shows its own panel, hides the
 * other five, gives its button Select_SP and gives the other five UnSelect_SP. Exit returns to the
 * GamePlay scene, and the last three methods hand fixed product ID strings to IAPControl. The tab
 * handlers and Exit play the click sound only when Key_Sound is 0; the purchase methods play none.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuStore : MonoBehaviour
{
    
    /// <summary>
    /// Tab buttons; only their image sprite is changed here, to mark which tab is active.
    /// </summary>
    public Button Weapon;
    public Button Hero;
    public Button Item;
    public Button Boss;
    public Button Shop;
    public Button Status;

    /// <summary>
    /// Select_SP marks the active tab and UnSelect_SP every other tab.
    /// </summary>
    public Sprite Select_SP;
    public Sprite UnSelect_SP;

    /// <summary>
    /// Panels paired with the buttons above, with List_Gun belonging to Weapon; after any tab
    /// handler runs, exactly one of them is active.
    /// </summary>
    public GameObject List_Gun;
    public GameObject List_Hero;
    public GameObject List_Item;
    public GameObject List_Shop;
    public GameObject List_Boss;
    public GameObject List_Status;


    /// <summary>
    /// Each handler sets all six panels and all six sprites explicitly, so adding a tab means
    /// updating every handler.
    /// </summary>
    public void Weapon_SL()
    {
        if(PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }     
        List_Gun.SetActive(true);
        List_Hero.SetActive(false);
        List_Item.SetActive(false);
        List_Shop.SetActive(false);
        List_Boss.SetActive(false);
        List_Status.SetActive(false);
        Status.image.sprite = UnSelect_SP;
        Weapon.image.sprite = Select_SP;
        Hero.image.sprite = UnSelect_SP;
        Item.image.sprite = UnSelect_SP;
        Boss.image.sprite = UnSelect_SP;
        Shop.image.sprite = UnSelect_SP;
        
    }

    public void Hero_SL()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        List_Gun.SetActive(false);
        List_Hero.SetActive(true);
        List_Item.SetActive(false);
        List_Shop.SetActive(false);
        List_Boss.SetActive(false);
        List_Status.SetActive(false);
        Status.image.sprite = UnSelect_SP;
        Hero.image.sprite = Select_SP;
        Weapon.image.sprite = UnSelect_SP;
        Item.image.sprite = UnSelect_SP;
        Boss.image.sprite = UnSelect_SP;
        Shop.image.sprite = UnSelect_SP;
    }

    public void Item_SL()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        List_Gun.SetActive(false);
        List_Hero.SetActive(false);
        List_Item.SetActive(true);
        List_Shop.SetActive(false);
        List_Boss.SetActive(false);
        List_Status.SetActive(false);
        Status.image.sprite = UnSelect_SP;
        Item.image.sprite = Select_SP;
        Hero.image.sprite = UnSelect_SP;
        Weapon.image.sprite = UnSelect_SP;
        Boss.image.sprite = UnSelect_SP;
        Shop.image.sprite = UnSelect_SP;
    }

    public void Boss_SL()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        List_Gun.SetActive(false);
        List_Hero.SetActive(false);
        List_Item.SetActive(false);
        List_Shop.SetActive(false);
        List_Boss.SetActive(true);
        List_Status.SetActive(false);
        Status.image.sprite = UnSelect_SP;
        Boss.image.sprite = Select_SP;
        Hero.image.sprite = UnSelect_SP;
        Item.image.sprite = UnSelect_SP;
        Weapon.image.sprite = UnSelect_SP;
        Shop.image.sprite = UnSelect_SP;
    }

    public void Shop_SL()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        List_Gun.SetActive(false);
        List_Hero.SetActive(false);
        List_Item.SetActive(false);
        List_Shop.SetActive(true);
        List_Boss.SetActive(false);
        List_Status.SetActive(false);
        Status.image.sprite = UnSelect_SP;
        Shop.image.sprite = Select_SP;
        Hero.image.sprite = UnSelect_SP;
        Item.image.sprite = UnSelect_SP;
        Boss.image.sprite = UnSelect_SP;
        Weapon.image.sprite = UnSelect_SP;
    }

    public void Status_SL()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        List_Gun.SetActive(false);
        List_Hero.SetActive(false);
        List_Item.SetActive(false);
        List_Shop.SetActive(false);
        List_Boss.SetActive(false);
        List_Status.SetActive(true);
        Status.image.sprite = Select_SP;
        Shop.image.sprite = UnSelect_SP;
        Hero.image.sprite = UnSelect_SP;
        Item.image.sprite = UnSelect_SP;
        Boss.image.sprite = UnSelect_SP;
        Weapon.image.sprite = UnSelect_SP;
    }

    public void Exit()
    {
        if (PlayerPrefs.GetInt(MainGame.Key_Sound) == 0)
        {
            AudioControl.Instance.OpenSound("ui_button_simple_click_07");
        }
        // Loads the same GamePlay scene name that MainGame.Play uses.
        SceneManager.LoadScene("GamePlay");
    }

    /// <summary>
    /// Passes a fixed product ID string to IAPControl.Instance, which must exist in the loaded
    /// scene when the button is pressed.
    /// </summary>
    public void Removeads()
    {
        IAPControl.Instance.BuyProductID("removeads");
    }

    public void Rubyset1()
    {
        IAPControl.Instance.BuyProductID("Rubyset1");
    }

    public void Rubyset2()
    {
        IAPControl.Instance.BuyProductID("Rubyset2");
    }
}
