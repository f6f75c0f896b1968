using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Core.Util;

/// <summary>
/// Base of every screen: Open activates the form and fades cgForm in (alpha 1 means fully open);
/// Close fades it out, then deactivates it.
/// </summary>
public class FormBase : BaseGameObject
{
    public bool isOpened;
    public CanvasGroup cgForm;
    public float timeFade = 0.3f;
    Tweener tweenFade;

    public virtual void Open()
    {
        gameObject.SetActive(true);
        isOpened = true;
        if (tweenFade != null)
        {
            tweenFade.Kill();
        }
        tweenFade = cgForm.DOFade(1, timeFade).SetEase(Ease.Linear);
    }

    public virtual void Close()
    {
        isOpened = false;
        if (tweenFade != null)
        {
            tweenFade.Kill();
        }
        tweenFade = cgForm.DOFade(0, timeFade).SetEase(Ease.Linear).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }

    public void GetCoins(Text txt)
    {
        txt.text = Utils.ConvertToMoneyString(ConfigManager.instance.Gold.ToString());
    }

    public void GetGems(Text txt)
    {
        txt.text = Utils.ConvertToMoneyString(ConfigManager.instance.Gem.ToString());
    }
}
