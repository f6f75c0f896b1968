/*
 * Builds the VIP tier panels from the "vip" JSON text resource and PlayerPrefs, and grants a
 * tier's rewards when it is claimed. LoadData reads the resource, then for every child of lstVips
 * calls LoadVipData to build a VIP record (its missions, benefits and rewards come from
 * typeMission, typebenefit and typeReward) and RenderVipdata to fill that child panel. Open picks
 * a page from config.Vip, steps the scroll snap to it, then rebuilds and redraws that tier.
 * OnclickReward credits the rewards, saves the claim flag, raises the level and redraws.
 * LoadData(true) must run first, since it sets config and jsonString and fills lst_VipClass, whose
 * entries the other methods replace by index.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;
using System;
using LitJson;
using DG.Tweening;
using Core.Util;
using Core.Model;

public class FormVIP : FormBase
{
    /// <summary>
    /// Index of the targeted tier page; it indexes lst_VipClass, lstBtn_Claims, lstSprnumber and
    /// the children of lstVips.
    /// </summary>
    public int vipPoint_Current;
    public Image vipNumber;
    public Text txt_MyVip;
    public GameObject lstVips;
    /// <summary>
    /// Indexed directly by VIP level to pick the number image.
    /// </summary>
    public Sprite[] lstSprnumber;
    public Button btn_Claim;
    /// <summary>
    /// One claim button per tier, in the same order as lst_VipClass.
    /// </summary>
    public Button[] lstBtn_Claims;
    public HorizontalScrollSnap horiscrollSnap;
    public ScrollRect scrollRect;
    ConfigManager config;
    public TypeMission typeMission;
    public TypeBenefit typebenefit;
    public TypeReward typeReward;
    public PopupGift popupGift;
    TextAsset file;
    /// <summary>
    /// Raw text of the resource; LoadVipData parses it again on every call.
    /// </summary>
    string jsonString = string.Empty;
    /// <summary>
    /// Overwritten on each LoadVipData call, so it holds the record built last.
    /// </summary>
    VIP vipDataAll = new VIP();
    /// <summary>
    /// Holds the record whose tier index equalled config.Vip when it was built.
    /// </summary>
    VIP vipDataCurrent = new VIP();
    /// <summary>
    /// One record per tier; index i matches child i of lstVips.
    /// </summary>
    public List<VIP> lst_VipClass = new List<VIP>();
    /// <summary>
    /// Pass true only while lst_VipClass is empty, so that record i is appended at index i; false
    /// replaces existing entries in place.
    /// </summary>
    public void LoadData(bool isLoad)
    {
        if (config == null)
        {
            config = ConfigManager.instance;
        }
        // If the resource is missing, jsonString keeps its previous value.
        file = Resources.Load("vip") as TextAsset;
        if (file != null)
        {
            // Concatenating calls TextAsset.ToString, which yields the asset's text.
            jsonString = "" + file;
        }
        // The tier count comes from the scene's children, so the JSON "vip" array needs at least
        // that many entries.
        for (int i = 0; i < lstVips.transform.childCount; i++)
        {
            LoadVipData(i, isLoad);
            RenderVipdata(i);
        }
    }


    void LoadVipData(int i, bool isLoaded)
    {
        JsonData itemData = JsonMapper.ToObject(jsonString);
        JsonData lstitem = itemData["vip"];
        string vip_claim = "vip_claim";
        string vip_revealed = "vip_revealed";
        JsonData lstMission = lstitem[i]["mission"];

        VIP vip = new VIP();
        vip.VipCurrent = config.Vip;
        // A saved key such as "vip_claim3" takes precedence; the JSON isClaimed value applies only
        // until OnclickReward has written the key.
        int isClaim = PlayerPrefs.GetInt(vip_claim + i, lstitem[i]["isClaimed"].ToString().GetInt());
        int isrevealed = PlayerPrefs.GetInt(vip_revealed + i, lstitem[i]["isRevealed"].ToString().GetInt());


        vip.isClaim = isClaim;
        // Mission, benefit and reward counts come from the JSON arrays, and each item is built
        // from its tier index, its item index and the raw TextAsset.
        for (int a = 0; a < lstMission.Count; a++)
        {

            VipMission mission = typeMission.CreateMission(i, a, file);
            vip.lstMissions.Add(mission);
        }
        for (int c = 0; c < lstitem[i]["benefit"].Count; c++)
        {
            VipBenefit benefit = typebenefit.CreateBenefit(i, c, file);
            vip.lstBenefits.Add(benefit);
        }
        for (int k = 0; k < lstitem[i]["reward"].Count; k++)
        {
            VipReward reward = typeReward.CreateReward(i, k, file);
            vip.lstRewards.Add(reward);
        }
        // true appends the record; false overwrites slot i, which must already exist.
        if (isLoaded)
        {
            lst_VipClass.Add(vip);
        }
        else
        {
            lst_VipClass[i] = vip;
        }
        if (i == config.Vip)
        {
            vipDataCurrent = vip;
        }

        vipDataAll = vip;
    }

    /// <summary>
    /// Panel children by position: 3 is the progress badge, 6–8 hold mission titles, 9–11 hold
    /// benefit titles and 12–14 are gift slots.
    /// </summary>
    public void RenderVipdata(int vipcurrent)
    {
        GameObject item = Item(vipcurrent);
        Text txtMis1 = item.transform.GetChild(6).GetComponent<Text>();
        Text txtMis2 = item.transform.GetChild(7).GetComponent<Text>();
        Text txtMis3 = item.transform.GetChild(8).GetComponent<Text>();
        float isSuccess = 0;
        // Only the first three missions get a title, but every mission counts toward progress.
        for (int i = 0; i < this.lst_VipClass[vipcurrent].lstMissions.Count; i++)
        {
            if (i == 0)
            {
                txtMis1.text = this.lst_VipClass[vipcurrent].lstMissions[0].titleMission;
            }
            if (i == 1)
            {
                txtMis2.text = this.lst_VipClass[vipcurrent].lstMissions[1].titleMission;
            }
            if (i == 2)
            {
                txtMis3.text = this.lst_VipClass[vipcurrent].lstMissions[2].titleMission;
            }
            if (lst_VipClass[vipcurrent].lstMissions[i].isSuccess == 1)
            {

                isSuccess += 1;
            }
        }
        // Example: 2 of 3 missions with isSuccess 1 gives 2/3*100 ≈ 66.7. With no missions this is
        // 0/0, a NaN, so the reveal branch below cannot fire.
        float progress = (isSuccess / (float)this.lst_VipClass[vipcurrent].lstMissions.Count) * 100f;
        // isRevealed is set here rather than in LoadVipData, so a freshly built record counts as
        // revealed only after a render finds every mission done and the tier unclaimed.
        if (progress == 100 && lst_VipClass[vipcurrent].isClaim == 0)
        {
            lst_VipClass[vipcurrent].isRevealed = 1;
        }
        Text txtBef1 = item.transform.GetChild(9).GetComponent<Text>();
        Text txtBef2 = item.transform.GetChild(10).GetComponent<Text>();
        Text txtBef3 = item.transform.GetChild(11).GetComponent<Text>();
        for (int i = 0; i < this.lst_VipClass[vipcurrent].lstBenefits.Count; i++)
        {
            if (i == 0)
            {
                txtBef1.text = this.lst_VipClass[vipcurrent].lstBenefits[0].titleBenifit;
            }
            if (i == 1)
            {
                txtBef2.text = this.lst_VipClass[vipcurrent].lstBenefits[1].titleBenifit;
            }
            if (i == 2)
            {
                txtBef3.text = this.lst_VipClass[vipcurrent].lstBenefits[2].titleBenifit;
            }
        }

        GameObject objGift1 = item.transform.GetChild(12).gameObject;
        GameObject objGift2 = item.transform.GetChild(13).gameObject;
        GameObject objGift3 = item.transform.GetChild(14).gameObject;



        // The claim button is clickable only when the tier is revealed and not yet claimed.
        if (lst_VipClass[vipcurrent].isRevealed == 1)
        {
            lstBtn_Claims[vipcurrent].interactable = lst_VipClass[vipcurrent].isClaim == 0;
        }
        else
        {
            lstBtn_Claims[vipcurrent].interactable = false;
        }
        // The reward count picks how many gift slots to switch on. Slots are never switched off
        // here, and counts outside 1–3 change nothing.
        switch (this.lst_VipClass[vipcurrent].lstRewards.Count)
        {
            case 1:
                objGift1.SetActive(true);
                Text txt1 = objGift1.transform.GetChild(0).GetComponent<Text>();
                txt1.text = "" + lst_VipClass[vipcurrent].lstRewards[0].valueGift;
                break;
            case 2:
                objGift1.SetActive(true);
                objGift2.SetActive(true);
                Text txt2 = objGift1.transform.GetChild(0).GetComponent<Text>();
                txt2.text = "" + lst_VipClass[vipcurrent].lstRewards[0].valueGift;
                Text txt3 = objGift2.transform.GetChild(1).GetComponent<Text>();
                txt3.text = "" + lst_VipClass[vipcurrent].lstRewards[1].valueGift;
                break;
            case 3:
                objGift1.SetActive(true);
                objGift2.SetActive(true);
                objGift3.SetActive(true);
                Text txt4 = objGift1.transform.GetChild(0).GetComponent<Text>();
                txt4.text = "" + lst_VipClass[vipcurrent].lstRewards[0].valueGift;
                Text txt5 = objGift2.transform.GetChild(0).GetComponent<Text>();
                txt5.text = "" + lst_VipClass[vipcurrent].lstRewards[1].valueGift;
                Text txt6 = objGift3.transform.GetChild(0).GetComponent<Text>();
                txt6.text = "" + lst_VipClass[vipcurrent].lstRewards[2].valueGift;
                break;
        }

        GameObject objvipNow = item.transform.GetChild(3).gameObject;
        // The badge appears for tiers up to the player's level while config.Vip is below 8; one of
        // two missions done shows "50%".
        if (config.Vip < 8 && vipcurrent <= config.Vip)
        {
            objvipNow.SetActive(true);
            Text txt4 = objvipNow.transform.GetChild(0).GetComponent<Text>();
            txt4.text = "" + progress + "%";
        }
    }

    public override void Open()
    {
        base.Open();

        // With dragging off, the page moves only through the snap's NextScreen and PreviousScreen
        // calls.
        scrollRect.horizontal = false;
        // Levels above 6 target page Vip-1 (level 7 opens page 6), while the sprite and the text
        // still show the real level.
        if (config.Vip>6)
        {
            vipPoint_Current = config.Vip-1;
            vipNumber.overrideSprite = lstSprnumber[config.Vip];
            txt_MyVip.text = "You: VIP " + config.Vip;
        }
        else
        {
            vipPoint_Current = config.Vip;
            vipNumber.overrideSprite = lstSprnumber[config.Vip];
            txt_MyVip.text = "You: VIP " + config.Vip;
        }
        
        horiscrollSnap.StartingScreen = vipPoint_Current;

        // Steps one page per call toward StartingScreen until _currentPage matches it.
        while (horiscrollSnap._currentPage != horiscrollSnap.StartingScreen)
        {
            if(horiscrollSnap._currentPage>horiscrollSnap.StartingScreen)
            {
                
                horiscrollSnap.PreviousScreen();
            }
            else if(horiscrollSnap._currentPage<horiscrollSnap.StartingScreen)
            {
                
                horiscrollSnap.NextScreen();
            }
                
        }
            
        // Rebuilds the record from the current PlayerPrefs before drawing, so any claim saved
        // since LoadData shows.
        LoadVipData(vipPoint_Current, false);
        RenderVipdata(vipPoint_Current);

    }
    public void OnclickReward()
    {
        // Reward slots map by position: 0 to config.Gem, 1 to CountBeans and 2 to config.Gold plus
        // MissionVIP.CoinEarn. The popup fields below use the same mapping.
        for (int i = 0; i < lst_VipClass[vipPoint_Current].lstRewards.Count; i++)
        {
            if (i == 0)
            {

                config.Gem += lst_VipClass[vipPoint_Current].lstRewards[i].valueGift;

            }
            if (i == 1)
            {

                UIManager.instance.formcoins.CountBeans += lst_VipClass[vipPoint_Current].lstRewards[i].valueGift;
            }
            if (i == 2)
            {

                config.Gold += lst_VipClass[vipPoint_Current].lstRewards[i].valueGift;
                MissionVIP.instance.CoinEarn += lst_VipClass[vipPoint_Current].lstRewards[i].valueGift;
            }


        }
        SoundOnMenu.Instance.PlaySound(SoundOnMenu.Instance.lstSoundUI[4]);

        lst_VipClass[vipPoint_Current].isClaim = 1;

        // Saving the flag makes later LoadVipData calls read the tier as claimed.
        PlayerPrefs.SetInt("vip_claim" + vipPoint_Current, 1);
        popupGift.giftCoins = lst_VipClass[vipPoint_Current].lstRewards[2].valueGift;
        popupGift.giftBeans = lst_VipClass[vipPoint_Current].lstRewards[1].valueGift;
        popupGift.giftKC = lst_VipClass[vipPoint_Current].lstRewards[0].valueGift;
        popupGift.isGiftDaily = false;
        popupGift.Open();
        lstBtn_Claims[vipPoint_Current].interactable = false;
        // The level rises only up to 7. Claiming tier 3 makes vipPoint_Current and config.Vip 4,
        // and MissionVIP follows.
        if (vipPoint_Current < 7)
        {
            vipPoint_Current++;
            vipNumber.overrideSprite = lstSprnumber[vipPoint_Current];
            txt_MyVip.text = "You: VIP " + vipPoint_Current;
            config.Vip = vipPoint_Current;
            MissionVIP.instance.VipCurrent = config.Vip;
        }
        // Reported with the level after the advance.
        CC_Interface.Current.VipClaimed(config.Vip);
        horiscrollSnap.NextScreen();

        GameObject item = Item(vipPoint_Current);
        // Builds and draws the tier now targeted, that is, the next tier after a level increase.
        LoadVipData(vipPoint_Current, false);
        RenderVipdata(vipPoint_Current);
    }
    /// <summary>
    /// Moves the index only, after the click sound; the new index must be a valid child of lstVips,
    /// or Item fails.
    /// </summary>
    public void Next()
    {
        UIManager.instance.PlaySoundClick();
        vipPoint_Current++;
        GameObject item = Item(vipPoint_Current);

    }
    public void Previous()
    {
        UIManager.instance.PlaySoundClick();
        vipPoint_Current--;
        GameObject item = Item(vipPoint_Current);
    }
    /// <summary>
    /// Returns the tier panel at that position; Transform.GetChild throws when the index is out of
    /// range.
    /// </summary>
    GameObject Item(int index)
    {
        GameObject item = lstVips.transform.GetChild(index).gameObject;
        return item;

    }
    public override void Close()
    {
        // Refreshes the player's current tier from saved state before closing, only for levels
        // below 7.
        if (config.Vip < 7)
        {
            LoadVipData(config.Vip, false);
        }
        base.Close();

    }

}
