/*
 * Home screen that calls Open from Awake, so it is drawn as soon as the object loads. Each Open
 * shows one of two hero objects at random and lights the achievement badge when any achievement is
 * revealed but unclaimed. It then has the daily-reward form redraw its rows, and lights the daily
 * badge on the same revealed-but-unclaimed test. OnSetting shows the settings panel or plays its
 * closing animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using ShadowWarriors2.Data;

public class FormHome : FormBase {

    public Image img_FakeBack;
    public Image img_hero;
    public GameObject pn_runSetting;
    public GEAnimHome animHome;
    public UIManager UiManager;
    public GameObject eff_Hero;
    public GameObject notifi_daily;
    public GameObject notifi_archivement;

    public GameObject[] obj_Heroes;

    public bool isShowSetting;
	// Use this for initialization
	protected override void Start () {

        base.Start();
	}



    protected override void Awake()
    {
        Open();
    }
   
    public override void Open()
    {

        UiManager.img_light.SetActive(false);
        // The integer form of Random.Range excludes the upper bound, so with two heroes the result
        // is 0 or 1. Any non-zero value shows the second hero.
        int heroRandom = Random.Range(0, obj_Heroes.Length);

        if (heroRandom == 0)
        {
            obj_Heroes[0].SetActive(true);
            obj_Heroes[1].SetActive(false);
        }
        else
        {
            obj_Heroes[0].SetActive(false);
            obj_Heroes[1].SetActive(true);
        }



        for (int j = 0; j < AchievementData.instance.lst.Count; j++)
        {
            Achievement item = AchievementData.instance.lst[j];

            // The badges are only switched on here; FormDailyReward.Close is one place that
            // switches the daily badge off.
            if (item.IsRevaled == 1 && item.IsClaimed == 0)
            {
                notifi_archivement.SetActive(true);
                break;
            }

        }
        // Rendering comes first because it sets IsReveal on tasks that have reached their goal,
        // and the loop below reads that flag.
        UiManager.formDailyReward.RenderItemAll(DailyrewardData.instance.lst);
        for (int k = 0; k < DailyrewardData.instance.lst.Count; k++)
        {
            DailyReward item =  DailyrewardData.instance.lst[k];

            if (item.IsReveal == 1 && item.IsClaim == 0)
            {
                notifi_daily.SetActive(true);
                break;
            }

        }

        base.Open();

    }
    IEnumerator DelayAniHero(float t)
    {

        yield return new WaitForSeconds(t);
    }

    public override void Close()
    {
        UiManager.indexCheat = 0;
        base.Close();
    }

    public void OnSetting()
    {


        UiManager.PlaySoundClick();
        if (!isShowSetting)
        {
            eff_Hero.SetActive(false);
            img_FakeBack.gameObject.SetActive(true);
            pn_runSetting.SetActive(true);

            isShowSetting = true;
        }
        else
        {
            // A second press plays the close animation rather than hiding the panel directly.
            UIManager.instance.animPnSetting.Play("CloseSetting");

            eff_Hero.SetActive(true);
        }
    }
}
