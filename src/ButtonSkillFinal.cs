/*
 * Skill button whose Awake only runs the ButtonSkillBase setup.
 */
using UnityEngine;

public class ButtonSkillFinal : ButtonSkillBase
{
    public override void Awake()
    {
        base.Awake();
    }
}
