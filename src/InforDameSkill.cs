/*
 * Holds a damage value that GetDame overwrites, plus a side flag.
 */
using UnityEngine;

public class InforDameSkill : MonoBehaviour, IGetDamages
{
	public float damage;

	public bool isForPlayer;

	public void GetDame(float dame)
	{
		damage = dame;
	}
}
