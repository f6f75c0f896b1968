/*
 * While open, this form sets GameView.isChangeMap, pausing GameManager's mana regeneration until
 * it closes; its button requests rewarded video ad 4.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Core.Util;
using Core.Model;
using Data;
using ShadowWarriors2.Data;

public class FormBean : FormBase
{
    public override void Open()
    {
        base.Open();

        GameView.instance.isChangeMap = true;
    }

    public override void Close()
    {
        base.Close();

        GameView.instance.isChangeMap = false;
    }

    public void WatchVideo()
    {
        CC_Interface.Current.ShowVideoAd(4);
    }
}
