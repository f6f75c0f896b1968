/*
 * Holds the combat buttons and the gold-loss animator, and handles the bean button. A bean, or 500
 * gold when no beans are left, refills the player's health and mana; with neither, the shop opens.
 * GameManager.Start calls EnableBtnOnstart to refresh every button image.
 */
using UnityEngine;
using UnityEngine.UI;
using Data;

public class ButtonManager : cfxNotificationIntegratedReceiver
{
    public ButtonMultiSkill btn_SkillMulti;

    public ButtonAtkMelee btn_AtkMelee;

    public ButtonSingleSkill btn_SingleSkill;

    public ButtonSpecialSkill1 btn_SpecialSkill_1;

    public ButtonSpecialSkill2 btn_SpecialSkill_2;

    public ButtonSkillFinal btn_SpecialFinal;

    public ButtonTransform btn_Transform;

    public GameView gameView;

    public GameManager gameManager;

    public Animator animDecGold;

    public Image imgBar;

    private void Start()
    {
        // On screen layout 6 the bar is raised 13 units and the tutorial's transform-button
        // position is recomputed; other layouts keep the scene values.
        if(SetAspectRatio.current.indexScreen == 6)
        {
            Vector2 pos = imgBar.GetComponent<RectTransform>().anchoredPosition;
            imgBar.GetComponent<RectTransform>().anchoredPosition = new Vector3(pos.x, pos.y + 13);
            GameManager.instance.formTuts.SetPositionBtnTransform();
        }
    }

    public void EnableBtnOnstart()
    {
        btn_SkillMulti.ChangeImgButton();
        btn_SingleSkill.ChangeImgButton();
        btn_SpecialSkill_1.ChangeImgButton();
        btn_SpecialSkill_2.ChangeImgButton();
        btn_SpecialFinal.ChangeImgButton();
        btn_Transform.ChangeImgButton();
    }

    public void OnClickUseBeans()
    {
        // Ignored before the match starts and after it ends; the UI sound plays on every accepted
        // tap, even when nothing can be bought.
        if (!gameManager.isEndGame && gameManager.isStartGaming)
        {
            GameManager.instance.soundUI.PlayListSoundUi(4);
            if (gameManager.CountBeans > 0)
            {
                gameManager.CountBeans--;
                CC_Interface.Current.UseBeans();
                gameView.Mana = gameView.MaxManaPL;
                gameView.Health = gameView.MaxHealth;

                // The notifications tell listeners to redraw the refilled bars.
                sendNotification("changemana");
                sendNotification("changehealth");
            }
            else if (gameManager.CountBeans == 0)
            {
                // Reached only at exactly zero beans; a negative count falls through and does
                // nothing. Paying takes 500 gold, refreshes the gold label and plays the gold-loss
                // animation, which EndDecGold in AnimEvent hides again.
                if (ConfigManager.instance.Gold >= 500)
                {
                    ConfigManager.instance.Gold = ConfigManager.instance.Gold - 500;
                    CC_Interface.Current.SpendVirtualCurrency("UseBeans_500Coins");
                    gameManager.UpdateGold();
                    gameView.Mana = gameView.MaxManaPL;
                    gameView.Health = gameView.MaxHealth;

                    sendNotification("changemana");
                    sendNotification("changehealth");

                    animDecGold.gameObject.SetActive(true);
                    animDecGold.Play("DecGoldAni");

                }
                else
                {
                    // Without beans or gold, isChangeMap pauses mana regeneration, the player's
                    // collider is disabled and the shop opens on tab index 2.
                    gameManager.gameView.isChangeMap = true;
                    if (gameManager.gameView.thePlayer.transform.GetChild(0).gameObject != null)
                    {
                        gameManager.gameView.playerView.capsulecoll.enabled = false;
                    }
                    gameManager.formShops.indexOpenTab = 2;
                    gameManager.formShops.Open();
                }
            }
        }
    }
}
