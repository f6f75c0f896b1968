/*
 * Builds one VIP mission from JSON and computes its progress and success from live counters. The
 * mission's type picks a counter from missionVip, which is clamped to valueMax and compared with
 * it. The counter is shown as a progress suffix only for VIP levels the player has reached in
 * config.Vip. A PlayerPrefs flag per VIP level and mission then makes success permanent once
 * reached.
 */
using DG.Tweening;
using UnityEngine;
using LitJson;
using Core.Util;
public class TypeMission : MonoBehaviour
{
    public ConfigManager config;
    public MissionVIP missionVip;
    /// <summary>
    /// Needs config and missionVip assigned before it is called; every call reparses the file.
    /// </summary>
    public VipMission CreateMission (int idVip, int idMission, TextAsset file)
    {
        VipMission vi = new VipMission();

        string text = file.ToString();
        JsonData json = JsonMapper.ToObject(text);
        //getDataNHom
        JsonData datVip = json["vip"][idVip]["mission"][idMission];
        vi.IdMission = Utils.GetInt(datVip["id"].ToString());
        vi.typeMission = Utils.GetInt(datVip["typemission"].ToString());
        vi.valueMax = Utils.GetInt(datVip["valuemax"].ToString());
        vi.valueCurrent = Utils.GetInt(datVip["valuecurrent"].ToString());
        string key = string.Empty;
        int valueCurrent = 0;
        // Types outside 0 to 5 leave the title unset and the counter at 0.
        switch (vi.typeMission)
        {

            case 0:
                valueCurrent = missionVip.TimeWatchVideo;
                // Clamping caps the shown count at the target: 7 watches against valueMax 5 shows
                // " (5/5)".
                if(valueCurrent > vi.valueMax)
                {
                    valueCurrent = vi.valueMax;
                }
                // The suffix is added only when the player's VIP level in config.Vip is at least
                // idVip; success is judged either way.
                if(idVip <= config.Vip)
                {
                    key = " ("+ valueCurrent +"/" + vi.valueMax + ")";
                }
                if(valueCurrent >= vi.valueMax)
                {
                    vi.isSuccess = 1;
                }
                vi.titleMission = "Watch video " + vi.valueMax + " times." + key;
                
                break;

            case 1:
                valueCurrent = missionVip.CoinEarn;
                if (valueCurrent > vi.valueMax)
                {
                    valueCurrent = vi.valueMax;
                }
                if (idVip <= config.Vip)
                {
                    key = " (" + valueCurrent + "/" + vi.valueMax + ")";
                }
                if (valueCurrent >= vi.valueMax)
                {
                    vi.isSuccess = 1;
                }
                vi.titleMission = "Earned " + vi.valueMax + " coins." + key;
               
                break;

            case 2:
                valueCurrent = missionVip.MatchWin;
                if (valueCurrent > vi.valueMax)
                {
                    valueCurrent = vi.valueMax;
                }
                if (idVip <= config.Vip)
                {
                    key = " (" + valueCurrent + "/" + vi.valueMax + ")";
                }
                if (valueCurrent >= vi.valueMax)
                {
                    vi.isSuccess = 1;
                }
                vi.titleMission = "Win " + vi.valueMax + " matchs."  + key;
               
                break;

            case 3:
                // This counter is offset by one, so an OpenSSJGoku of 0 counts as 1 toward
                // valueMax.
                valueCurrent = missionVip.OpenSSJGoku + 1;
                if (valueCurrent > vi.valueMax)
                {
                    valueCurrent = vi.valueMax;
                }
                if (idVip <= config.Vip)
                {
                    key = " (" + valueCurrent + "/" + vi.valueMax + ")";
                }
                if (valueCurrent >= vi.valueMax)
                {
                    vi.isSuccess = 1;
                }
                vi.titleMission = "Open SOZ " + vi.valueMax + " Lukaku.Z" + key;
                
                break;
            case 4:
                valueCurrent = missionVip.SpentDollar;
                if (valueCurrent > vi.valueMax)
                {
                    valueCurrent = vi.valueMax;
                }
                if (idVip <= config.Vip)
                {
                    key = " (" + valueCurrent + "/" + vi.valueMax + ")";
                }
                if (valueCurrent >= vi.valueMax)
                {
                    vi.isSuccess = 1;
                }
                vi.titleMission = "Spent " + vi.valueMax + " $"+ key;
                break;
            case 5:
                valueCurrent = missionVip.VipCurrent;
                if (valueCurrent > vi.valueMax)
                {
                    valueCurrent = vi.valueMax;
                }
                if (idVip <= config.Vip)
                {
                    key = " (" + valueCurrent + "/" + vi.valueMax + ")";
                }
                if (valueCurrent >= vi.valueMax)
                {
                    vi.isSuccess = 1;
                }
                vi.titleMission = "You were VIP " + vi.valueMax + key;
                break;
        }

        // A stored flag of 0, or no flag at all, means success is not yet recorded: reaching the
        // target now sets success and writes 1 under mission_success_idVip_idMission.
        if(PlayerPrefs.GetInt("mission_success_" + idVip +"_"+idMission,0) == 0)
        {
            if(valueCurrent >= vi.valueMax)
            {
                vi.isSuccess = 1;

                Debug.Log("luu id " + idVip);
                PlayerPrefs.SetInt("mission_success_" + idVip + "_" + idMission, 1);
            }
        } //IdVip_IdMission
        else
        {
            // Once recorded, the mission stays successful even if the live counter later drops
            // below valueMax.
            vi.isSuccess = 1;
        }

        return vi;
    }
}
