/*
 * Skill button whose Awake only runs the ButtonSkillBase setup.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSingleSkill : ButtonSkillBase
{
    public override void Awake()
    {
        base.Awake();
    }
}
