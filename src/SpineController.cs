/*
 * Exposes the names of the character's Spine animations, chosen in the inspector through
 * SpineAnimation. Start publishes the component as instance, so instance stays null until then and
 * the last one started wins.
 */
using UnityEngine;
using Spine.Unity;

public class SpineController : MonoBehaviour {

    public static SpineController instance;

    [SpineAnimation]
    public string idle;
    [SpineAnimation]
    public string tuSkillKame;
    [SpineAnimation]
    public string skillKame;
    [SpineAnimation]
    public string skill2;
    [SpineAnimation]
    public string skill3;
    [SpineAnimation]
    public string skillMelee_1;
    [SpineAnimation]
    public string skillMelee_2;
    [SpineAnimation]
    public string skillMelee_3;
    /// <summary>
    /// This field hides the inherited Component.transform, so transform inside this class refers to
    /// this string.
    /// </summary>
    [SpineAnimation]
    public string transform;
    [SpineAnimation]
    public string block;
    [SpineAnimation]
    public string tuSkill4;
    [SpineAnimation]
    public string skill4;
    [SpineAnimation]
    public string skillMore;

    // Use this for initialization
    void Start () {
        instance = this;
    }
}
