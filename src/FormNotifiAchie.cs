/*
 * Achievement toast that finds the AchievementManager object in Start. On Open it shows its
 * effect, animates itself and its children in, and closes itself after four seconds; Close
 * animates out and hides the effect.
 */
using UnityEngine;
using System.Collections;
using ShadowWarriors2.Constant;
using Core.Util;
using ShadowWarriors2.Data;
using UnityEngine.UI;
public class FormNotifiAchie : FormBase {

    public Text txt_des;

    public GameObject obj_Effect;

    [HideInInspector]
    public AchievementData achieData;

    [HideInInspector]
    public AchievementFactory achievementFactory = new AchievementFactory();

    public GEAnim geAnim;
    // Use this for initialization
    void Start()
    {
        achieData = GameObject.Find("AchievementManager").GetComponent<AchievementData>();
    }



    public override void Open()
    {
        base.Open();
        obj_Effect.SetActive(true);
        geAnim.MoveIn(eGUIMove.SelfAndChildren);
        // The toast closes itself four seconds after each Open, so it needs no button to dismiss
        // it.
        StartCoroutine(IEClosePopup(4f));
    }
    IEnumerator IEClosePopup(float t)
    {
       yield return new WaitForSeconds(t);
        this.Close();
    }

    public override void Close()
    {
        geAnim.MoveOut(eGUIMove.SelfAndChildren);
        obj_Effect.SetActive(false);
        base.Close();
    }
}
