/*
 * Builds one VIP reward by reading id, type and gift value from vip[idVip].reward[idReward] in a
 * JSON text asset, converting each with Utils.GetInt.
 */
using DG.Tweening;
using UnityEngine;
using LitJson;
using Core.Util;

public class TypeReward : MonoBehaviour
{

    public VipReward CreateReward (int idVip, int idReward, TextAsset file)
    {
        
        VipReward vr = new VipReward();
        string text = file.ToString();
        JsonData json = JsonMapper.ToObject(text);
        //getDataNHom
        JsonData datVip = json["vip"][idVip]["reward"][idReward];
        vr.idReward = Utils.GetInt(datVip["id"].ToString());
        vr.typeReward = Utils.GetInt(datVip["typereward"].ToString());
        vr.valueGift = Utils.GetInt(datVip["valuegift"].ToString());

        return vr;
    }
}
