/*
 * Transform button; isActived is true only when character level exceeds zero, set before base
 * Awake.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ButtonTransform : ButtonSkillBase
{
    public override void Awake()
    {
        isActived = ConfigManager.instance.LvChar > 0;
        base.Awake();
    }

    public override void SetEnableBtn(bool isActived)
    {
        base.SetEnableBtn(isActived);
    }
}
