/*
 * Spawns skill effect objects for the player heroes and enemy bosses, sets the damage each one
 * carries, and schedules some of them for destruction. Player damage starts from base values in
 * gameView.playerView.handlerPlayer and is scaled by the object's tag and the hero's
 * levelTransform. Boss damage is a percentage of gameView.maxManaEnemy. Repeated spawns run in
 * coroutines on this component. IECreateObj stores its latest object in the obj field, and
 * ActionSkill1 reads that field for Vegeta's fourth skill.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core.Model;
using UnityEngine;

public class ActionSkill : MonoBehaviour
{
	/// <summary>
	/// Source of the damage stats and mana maxima used below; it must be assigned before any skill
	/// is cast.
	/// </summary>
	public GameView gameView;
	public GameObject	eff_transformKid;

	[Header ("LIST EFFECT SKILL ")]
	[Space (10)]public GameObject[] lstSkillKidGoku;
	public GameObject[] lstSkillSongoku;
	public GameObject[] lstSkillVegeta;
	public GameObject[] lstSkillEnemy1;
	[Space (10)]public GameObject pet_Dragon;
	public GameObject eff_RegenHealth;

	[Header ("LIST EFFECT HIT")]
	[Space (10)]public GameObject[] lstEffHit_Goku;
	public GameObject[] lstEffHit_Vegeta;
	public GameObject[] lstHit_EnemyByGoku;
	public GameObject[] lstEff_Hit;

	[Header ("EFFECT DAU/COINS")]
	public GameObject eff_coins;
	public GameObject eff_dau;
	public GameObject eff_Teleport;

	/// <summary>
	/// Latest object spawned by IECreateObj. It is shared with ActionSkill1, which destroys it 1.6
	/// s after Vegeta's index 3 skill starts.
	/// </summary>
	public GameObject obj;
	/// <summary>
	/// Only hero 0 assigns the local obj, so the tag-based damage block and the timed destroy at
	/// the end act only on that hero's effect. Heroes 1 and 2 get their damage inside IECreateObj
	/// or the five-shot loop.
	/// </summary>
	public void ActionSkill1 (int idHero, int indexSkill, Vector3 posStart, Vector3 posEnd, float timeDeplay, float timeDir, float countAction, float dame, int canMove)
	{		
		int count = 0;
		GameObject obj = null;
		switch (idHero) {

		case 0:
			//goku kid
			obj = Instantiate (lstSkillKidGoku [indexSkill]);
			obj.transform.position = posStart;
			break;

		case 1:
			if (indexSkill != 1) {
				StartCoroutine (IECreateObj (obj, lstSkillSongoku, indexSkill, count, countAction, posStart));
			} else {
				// Each of the five shots subtracts 1.3 before setting yMax, which gives the
				// heights 2.6, 1.3, 0, -1.3 and -2.6.
				float y = 3.9f;
				GameObject pfbSkill1 = lstSkillSongoku [indexSkill];
				for (int i = 0; i < 5; i++) {
					GameObject Obj_skill = pfbSkill1.Spawn (posStart);
					SkillSingleNew skillSingleNew = Obj_skill.GetComponent<SkillSingleNew> ();

					IGetDamages damePL1 = Obj_skill.GetComponent<IGetDamages>();
				
					// The multiplier grows with transform level: levelTransform 0 gives ×1.4, and
					// 1 gives ×1.96, so a base of 100 becomes 140 or 196.
					float dame1 = gameView.playerView.handlerPlayer.dameSkillSingle * Mathf.Pow(1.4f, (gameView.playerView.levelTransform + 1));
					if (damePL1 != null)
						damePL1.GetDame (dame1);
					y -= 1.3f;
					skillSingleNew.yMax = y;
					switch (i) {
					case 0:
						skillSingleNew.Skill (0);
						break;
					case 1:
					case 2:
						// The integer Random.Range excludes its upper bound, so shots 1 and 2 pick
						// a variant from 1 to 4, and shots 3 and 4 (below) pick one from 5 to 8.
						int t = UnityEngine.Random.Range (1, 5);
						skillSingleNew.Skill (t);
						break;
					case 3:
					case 4:
						int t1 = UnityEngine.Random.Range (5, 9);
						skillSingleNew.Skill (t1);
						break;
					}
					// Only the first shot plays its sound, so the cast is heard once rather than
					// five times.
					if (i == 0) {
						skillSingleNew.PlaySound ();
					}
				}
			}
			break;

		case 2:
			StartCoroutine (IECreateObj (obj, lstSkillVegeta, indexSkill, count, countAction, posStart));
			// StartCoroutine runs IECreateObj up to its first yield at once, so this.obj already
			// holds the object spawned just above when this check runs.
			if (this.obj != null && indexSkill == 3){
                Destroy(this.obj.gameObject, 1.6f);
            }
			break;

		default:
			break;
		}

		if (obj != null) {

			IGetDamages damePL = obj.GetComponent<IGetDamages>();
			switch (obj.tag) {

			case "player_skillsingle":

				float dameP = gameView.playerView.handlerPlayer.dameSkillSingle * Mathf.Pow (1.4f, (gameView.playerView.levelTransform + 1));
				if (damePL != null)
					damePL.GetDame (dameP);
				break;
			case "player_skillMuti":

				// The multi-target tag uses a 1.3 base instead of 1.4: at levelTransform 1 the
				// factor is 1.69.
				float dame_P = gameView.playerView.handlerPlayer.dameSkillMuti * Mathf.Pow (1.3f, (gameView.playerView.levelTransform + 1));
                Debug.Log("dame in Action Skill : "+dame_P);
				if (damePL != null)
					damePL.GetDame (dame_P);
				break;
			case "player_skillspecial1":

				// The special damage is a percentage of the player's maximum mana: a base of 50
				// gives 0.5 × MaxManaPL.
				float dameP1 = gameView.playerView.handlerPlayer.dameSkillSpecial1 * 0.01f;
				if (damePL != null)
					damePL.GetDame (dameP1 * gameView.MaxManaPL);
				break;
			case "player_skillspecial2":

				float dameP2 = gameView.playerView.handlerPlayer.dameSkillSpecial2 * 0.01f;

				if (damePL != null)
					damePL.GetDame (dameP2 * gameView.MaxManaPL);
				break;
			}
		}
		StartCoroutine (IEDestroyObject (timeDir, obj));
		count++;
	}

	/// <summary>
	/// Spawns all countAction copies in the same frame, with no delay between them. With a float
	/// count such as 2.5, the copies are made at count 0, 1 and 2, so three are spawned. Heroes 1
	/// and 2 are rotated by angle about Z. No copy is scheduled for destruction here.
	/// </summary>
	public void ActionSkillRotation (int idHero, int indexSkill, Vector3 posStart, Vector3 posEnd, float timeDeplay, float timeDir, float countAction, float dame, int canMove, float angle)
	{		
		int count = 0;
		GameObject obj = null;
		for (; count < countAction; count++) {
			switch (idHero) {

			case 0:
				//goku kid
				obj = Instantiate (lstSkillKidGoku [indexSkill]);
				obj.transform.position = posStart;
				break;
			case 1:
				//songoku
				obj = Instantiate (lstSkillSongoku [indexSkill], posStart, Quaternion.identity);
				obj.transform.rotation = Quaternion.Euler (0, 0, angle);
				break;
			case 2:
				obj = Instantiate (lstSkillVegeta [indexSkill], posStart, Quaternion.identity);
				obj.transform.rotation = Quaternion.Euler (0, 0, angle);
				break;
			default:
				break;
			}
			if (obj != null) {
				IGetDamages damePL = obj.GetComponent<IGetDamages>();
				switch (obj.tag) {
				case "player_skillsingle":

					float dame1 = gameView.playerView.handlerPlayer.dameSkillSingle * Mathf.Pow (1.4f, (gameView.playerView.levelTransform + 1));
					if (damePL != null)
						damePL.GetDame (dame1);
					break;
				case "player_skillMuti":

					float dame2 = gameView.playerView.handlerPlayer.dameSkillMuti * Mathf.Pow (1.3f, (gameView.playerView.levelTransform + 1));
					if (damePL != null)
						damePL.GetDame (dame2);
					break;
				case "player_skillspecial1":

					float dameP = gameView.playerView.handlerPlayer.dameSkillSpecial1 * 0.01f;
					if (damePL != null)
						damePL.GetDame (dameP * gameView.MaxManaPL);
					break;
				case "player_skillspecial2":

					float dameP2 = gameView.playerView.handlerPlayer.dameSkillSpecial2 * 0.01f;

					if (damePL != null)
						damePL.GetDame (dameP2 * gameView.MaxManaPL);
					break;
				}
			}
		}
	}

	/// <summary>
	/// obj and count are copies of the caller's values, so the caller's variables never change. One
	/// object is made every 0.2 s: a countAction of 3 spawns at 0, 0.2 and 0.4 s. Index 2 goes
	/// through Spawn instead of Instantiate. Each new object also becomes playerView.skill.
	/// </summary>
	IEnumerator IECreateObj(GameObject obj,GameObject[] lst,int index,int count,float countAction, Vector3 posStart){
		while (count < countAction) {
			if (index != 2) {
				obj = Instantiate (lst [index], posStart, Quaternion.identity);
			} else {
				obj = lst [index].Spawn (posStart);
			}
			this.obj = obj;
			IGetDamages damePL1 = obj.GetComponent<IGetDamages>();

			if (obj.tag == "player_skillMuti") {
				float dame1 = gameView.playerView.handlerPlayer.dameSkillMuti * Mathf.Pow (1.3f, (gameView.playerView.levelTransform + 1));
				if (damePL1 != null)
					damePL1.GetDame (dame1);
			}
			if (obj.tag == "player_skillsingle") {
				float dame1 = gameView.playerView.handlerPlayer.dameSkillSingle * Mathf.Pow (1.4f, (gameView.playerView.levelTransform + 1));
				if (damePL1 != null)
					damePL1.GetDame (dame1);
			}

			gameView.playerView.skill = obj;
			count++;
			yield return new WaitForSeconds (0.2f);
		}
	}

	public void ActionMelee (GameObject obj, int indexSkill, Vector3 posStart, Vector3 posEnd, float timeDeplay, float timeDir, float countAction, float dame, int canMove)
	{
	}

	public void ActionSkill2 ()
	{
	}

	public void ActionSkillBoss_3 (int indexSkill, Vector3 posStart, Vector3 posEnd, float timeDir, float countAction, float dame)
	{
	}

    public void ActionSkillBoss_Down(int indexSkill, float timeIns, int maxSkill, Vector3 posStart)
    {
        StartCoroutine(DownSkill(indexSkill, timeIns, maxSkill, posStart));
    }

    /// <summary>
    /// Drops maxSkill copies at the same point, one every timeIns seconds. These get no damage
    /// value and no timed destroy from this component.
    /// </summary>
    IEnumerator DownSkill(int indexSkill, float timeIns, int maxSkill, Vector3 posStart) {

        int count = 0;
        while (count < maxSkill)
        {
            GameObject Obj_skill = Instantiate(lstSkillEnemy1[indexSkill]);
            Obj_skill.transform.position = posStart;
            
            count++;
            yield return new WaitForSeconds(timeIns);
        }
    }

    /// <summary>
    /// Two copies of the same enemy skill appear at once, and both are removed after 0.75 s.
    /// </summary>
    public void ActionSkill_BossPoints(int indexSkill, Vector3 posSkill1, Vector3 posSkill2){

        GameObject Obj_skill1 = Instantiate(lstSkillEnemy1[indexSkill], posSkill1, Quaternion.identity);
        GameObject Obj_skill2 = Instantiate(lstSkillEnemy1[indexSkill], posSkill2, Quaternion.identity);
        Destroy(Obj_skill1, 0.75f);
        Destroy(Obj_skill2, 0.75f);
    
    }

	public void ActionSkillBoss (int idEnemy, int indexSkill, Vector3 posStart, float timeDir, float countAction)
	{	
		GameObject obj = Instantiate (lstSkillEnemy1 [indexSkill]);
		obj.transform.position = posStart;

		IGetDamages damePL = obj.GetComponent<IGetDamages>();

		switch (obj.tag) {
		case "enemy_skillsingle":
			// The enemy's skill value is a percentage of its maximum mana: 20 with a maxManaEnemy
			// of 500 gives 100.
			float dame1 = gameView.EN_dameSkill1 * 0.01f * gameView.maxManaEnemy;
			if (damePL != null)
				damePL.GetDame (dame1);
			break;

		case "enemy_skillmulti":
			float dame2 = gameView.EN_dameSkill2 * 0.01f * gameView.maxManaEnemy;
			if (damePL != null)
				damePL.GetDame (dame2);
			break;

		case "ene_3":

			float dameP2 = gameView.EN_dameSkill3 * 0.01f * gameView.maxManaEnemy;

			if (damePL != null)
				damePL.GetDame (dameP2);
			break;

		// ene_1 uses the same formula as enemy_skillsingle.
		case "ene_1":

			float dame1Ene1 = gameView.EN_dameSkill1 * 0.01f * gameView.maxManaEnemy;

			if (damePL != null)
				damePL.GetDame (dame1Ene1);
			break;
		}

		StartCoroutine (IEDestroyObject (timeDir, obj));
	}

	IEnumerator IEDestroyObject(float t, GameObject objSkill){
		yield return new WaitForSeconds (t);
		// The object may already be gone; a destroyed Unity object compares equal to null, so it
		// is not destroyed twice.
		if (objSkill != null) {
			Destroy (objSkill);
		}
	}

}
