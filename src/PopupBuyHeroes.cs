/*
 * A popup that announces a newly bought transform level. Open picks the hero's sprite for
 * formShopheroes.levelTransform, animates the GEAnim parts in and plays a sound. OnClickOk
 * animates them out and fades the canvas before closing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using Core.UI;
using Core.Model;

public class PopupBuyHeroes : PopupBase {

    public Text txt_Transform;
    public Image imgTrans;

    public FormShopHeroes formShopheroes;

    public SScrollViewCell ssCell;
    public Sprite[] lstSprGoku;

    public List<GEAnim> LstGeAnims;

    public CanvasGroup cgForm;

    public override void Open()
    {
        // Resets the alpha that OnClickOk fades to 0.
        cgForm.alpha = 1;
        if (ConfigManager.instance.IndexHero == 1)
	    {
            // levelTransform counts from 1 here, so level 1 uses sprite index 0.
            imgTrans.overrideSprite = lstSprGoku[formShopheroes.levelTransform - 1];
	    }
        else if (ConfigManager.instance.IndexHero == 2)
        {
            imgTrans.overrideSprite = ssCell.lstSpriVegeta[formShopheroes.levelTransform - 1];
        }
        txt_Transform.text = string.Empty + formShopheroes.levelTransform;
        for (int i = 0; i < LstGeAnims.Count; i++)
        {
            LstGeAnims[i].MoveIn(eGUIMove.SelfAndChildren);
        }
        Singleton<SoundOnMenu>.Instance.PlaySound(Singleton<SoundOnMenu>.Instance.lstSoundUI[7]);
        base.Open();
    }

    /// <summary>
    /// This method is declared without override, so a call through a PopupBase reference runs the
    /// base OnClickOk instead.
    /// </summary>
    public void OnClickOk()
    {
        for (int i = 0; i < LstGeAnims.Count; i++)
        {
            LstGeAnims[i].MoveOut(eGUIMove.SelfAndChildren);
        }
        UIManager.instance.PlaySoundClick();
        cgForm.DOFade(0, 0.3f).SetEase(Ease.Linear).OnComplete(Close);
    }

    public override void Close()
    {
        base.Close();
    }
}
