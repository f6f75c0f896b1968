/*
 * Plain data holders for a VIP level and its mission, benefit and reward entries; TypeMission,
 * TypeBenefit and TypeReward create the entry objects.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Core.Util;

public class VIP
{
	
	public VIP ()
	{
		
	}
	public int ID { get; set;}
	public int VipCurrent { get; set; }
	/// <summary>
	/// The lists start empty rather than null, so callers can add to them directly.
	/// </summary>
	public List<VipMission> lstMissions = new List<VipMission>();
	public List<VipBenefit> lstBenefits = new List<VipBenefit>();
	public List<VipReward> lstRewards = new List<VipReward>();

	public int isClaim {get; set;}
	public int isRevealed {get; set;}
}
public class VipMission
{
	public VipMission()
	{
		
	}
	public int IdMission { get; set; }
	public string titleMission { get; set; }
	public int typeMission { get; set; }
    /// <summary>
    /// TypeMission sets this to 1 on success; otherwise it stays 0.
    /// </summary>
    public int isSuccess { get; set; }

	public int valueMax { get; set; }
	public int valueCurrent { get; set; }
    
}
public class VipBenefit
{
    public VipBenefit()
    {

    }
    public int IdBenefit { get; set; }
    public string titleBenifit { get; set; }
    public int typeBenefit { get; set; }
    public int valueGift { get; set; }
}

public class VipReward
{
    public int idReward;
    public int typeReward;
    public int valueGift;
}
