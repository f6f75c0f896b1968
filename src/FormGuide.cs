/*
 * Guide popup whose two buttons close the hero shop, set the menu map to 0, and open either the
 * free-coins or the coin-shop screen before closing the guide. uiManager is filled in Start, so
 * the buttons depend on Start having run.
 */
using UnityEngine;
using UnityEngine.UI;

public class FormGuide : FormBase {
    UIManager uiManager;
    public Text txt_des;
    public Text txt_inButton;
    void Start()
    {
        if(uiManager == null)
        {
            uiManager = UIManager.instance;
        }

    }
    public override void Open()
    {
        base.Open();
      
    }
    public override void Close()
    {
        base.Close(); 
    }

    public void GoToFreeCoins()
    {
        uiManager.CloseFormShopHeroeS();
        ConfigManager.instance.SetMapMenu(0);
        uiManager.OpenFreeCoins();
        this.Close();
    }

    public void GoShop()
    {
        uiManager.CloseFormShopHeroeS();
        ConfigManager.instance.SetMapMenu(0);
        uiManager.OpenShopCoins();
        this.Close();
    }
}
