/*
 * Builds Skill objects from the datagame JSON resource. The file is reloaded and parsed on each
 * call, and one skill entry is read by character or enemy index. For player skills, CreateSkill
 * also writes the entry's damage into the player handler field picked by idSkill. ActionSkill
 * later scales those fields by tag and transform level.
 */
using Core.Util;
using LitJson;
using UnityEngine;

public class TypeSkill : MonoBehaviour
{
	public GameView gameView;
	public TypeSkill ()
	{
	}

	public Skill CreateSkill (int idCharacter, int idSkill)
	{
		Skill result = new Skill ();
		// Resources.Load returns null when no asset has this name, and the ToString call on the
		// next line then throws.
		TextAsset txt = Resources.Load ("datagame") as TextAsset;
		string data = txt.ToString ();
		JsonData jData = JsonMapper.ToObject (data);
		JsonData info = jData ["character"] [idCharacter] ["skill"] [idSkill];

		CoreSkill coreSkill = new CoreSkill ();

		coreSkill.TimeDelay = Utils.GetInt (info ["timedelay"].ToString ());
		coreSkill.TimeDir = Utils.GetInt (info ["timedir"].ToString ());
		coreSkill.CountAction = Utils.GetInt (info ["countAction"].ToString ());
		coreSkill.Dame = Utils.GetInt (info ["dame"].ToString ());
		coreSkill.multimana = Utils.GetFloat (info ["multimana"].ToString ());
		// The idSkill slot decides which handler damage field this entry sets, and ids above 5 set
		// none. Calling CreateSkill again for the same slot overwrites the earlier value.
		switch (idSkill) { 
		case 0:
			gameView.playerView.handlerPlayer.dameSkillSpecial1 = coreSkill.dame;
			break;
		case 1:

			gameView.playerView.handlerPlayer.dameSkillSingle = coreSkill.dame;
			break;
		case 2:
			gameView.playerView.handlerPlayer.dameSkillMuti = coreSkill.dame;
			break;
		case 3:
			gameView.playerView.handlerPlayer.dameSkillSpecial2 = coreSkill.dame;
			break;
		case 4:
			gameView.playerView.handlerPlayer.dameSkillSpecial3 = coreSkill.dame;
			break;
		case 5:
			gameView.playerView.handlerPlayer.dameSkillMelee = coreSkill.dame;
			break;

		}
		coreSkill.IndexObj= Utils.GetInt (info ["indexObj"].ToString ());
		coreSkill.PosSkill= Utils.GetInt (info ["posSkill"].ToString ());
		// Only posSkill 0 sets PosStart, to the local position of the hand marker. Any other value
		// leaves it at the zero vector.
		switch(coreSkill.posSkill){
		case 0:
			coreSkill.PosStart = gameView.playerView.posCenterHand.transform.localPosition;
			break;
			case 1:
			Debug.Log("pos skill = 1");
			break;
		default:
			Debug.Log("pos Skill = 2");
			break;
		}
		result.coreSkill = coreSkill;
		return result;
	}

	public Skill SkillEnemy (int idEnemy, int idSkill)
	{
		Skill result = new Skill ();
		string data = string.Empty;
		TextAsset txt = Resources.Load ("datagame") as TextAsset;
		if (txt != null) {
			data = txt.ToString ();
		}			
		JsonData jData = JsonMapper.ToObject (data);

		JsonData info = jData ["levelEnemy"] [idEnemy] ["skill"] [idSkill];

		// Unlike CreateSkill, this changes no player state. It reads the timings as floats and
		// also loads the percent, indexSkill and idGroup fields.
		CoreSkill coreSkill = new CoreSkill {
			TimeDelay = Utils.GetFloat (info ["timedelay"].ToString ()),
			TimeDir = Utils.GetFloat (info ["timedir"].ToString ()),
			CountAction = Utils.GetInt (info ["countAction"].ToString ()),
			Dame = Utils.GetInt (info ["dame"].ToString ()),
			IndexObj = Utils.GetInt (info ["dame"].ToString ()),
			Percent = Utils.GetInt (info ["percent"].ToString ()),
			IndexSkill = Utils.GetInt (info ["indexSkill"].ToString ()),
			idGroup=Utils.GetInt(info["idGroup"].ToString()),
		};
		result.coreSkill = coreSkill;
		return result;
	}
}
