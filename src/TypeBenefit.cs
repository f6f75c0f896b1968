/*
 * Builds one VIP benefit from a JSON text asset and gives it a display title chosen by its type.
 */
using DG.Tweening;
using UnityEngine;
using LitJson;
using Core.Util;
public class TypeBenefit : MonoBehaviour
{
    public VipBenefit CreateBenefit (int idVip, int idBenefit, TextAsset file)
    {
        VipBenefit vi = new VipBenefit();
        string text = file.ToString();
        // The whole file is parsed again on every call.
        JsonData json = JsonMapper.ToObject(text);
        //getDataNHom
        JsonData datVip = json["vip"][idVip]["benefit"][idBenefit];
        vi.IdBenefit = Utils.GetInt(datVip["id"].ToString());
        vi.typeBenefit = Utils.GetInt(datVip["typebenifit"].ToString());
        vi.valueGift = Utils.GetInt(datVip["valuegift"].ToString());

        // For example, type 0 with valueGift 500 gives "Bonus 500 coins daily."; type 3 names
        // idVip instead, and types outside 0 to 5 leave the title unset.
        switch (vi.typeBenefit)
        {
            case 0:
                vi.titleBenifit = "Bonus " + vi.valueGift + " coins daily." ;
                break;

            case 1:
                vi.titleBenifit = "Bonus " + vi.valueGift + " beans daily.";
                break;

            case 2:
                vi.titleBenifit = "+" + vi.valueGift + "Remove down level free.";
                break;

            case 3:
                vi.titleBenifit = "All benefit vip " + idVip;
                break;
            case 4:
                vi.titleBenifit = "Bonus " + vi.valueGift + " gems daily.";
                break;
            case 5:
                vi.titleBenifit = "Bonus " + vi.valueGift + "% health for heroes.";
                break;

        }

        return vi;
    }
}
