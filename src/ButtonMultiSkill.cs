/*
 * Skill button whose Awake only runs the ButtonSkillBase setup.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ButtonMultiSkill : ButtonSkillBase
{
    public override void Awake()
    {
        base.Awake();
    }
}
