/*
 * A mutable description of one skill: positions, the objects involved, timing, repeat count,
 * damage and mana scaling. TypeSkill fills it from the game data file and hands it out inside a
 * Skill. Most fields are public, and each has a matching property that reads and writes the same
 * field.
 */
using UnityEngine;

public class CoreSkill {

	public Vector3 posStart;
	public Vector3 posEnd;

	public GameObject objSkilll;
	public GameObject objPlayer;
	public GameObject objEnemy;

	public int dameUltimate;

	public float multimana;

	public float timeDelay;
	
	public float timeDir;
	
	/// <summary>
	/// This is the only private field; code outside the class reaches it only through IndexSkill.
	/// </summary>
	private int indexSkill;

	public int countAction;
	
	public float dame;
	
	public float health;
	
	public float armor;
	
	public float bonusDame;

	public int indexObj;

	public bool isStuned= false;

	public int canMove;

	public int posSkill;

	public int percent;
	/// <summary>
	/// An auto-property with its own hidden storage; no public field backs it.
	/// </summary>
	public int idGroup{ get; set; }

	public int Percent{ get{ return percent; } set{ percent = value; } }
	public float Multimana{ get{ return multimana; } set{ multimana = value; } }
	public int PosSkill{ get{ return posSkill; } set{ posSkill = value; } }
	public int CanMove{ get{ return canMove; } set{ canMove = value; } }
	public int IndexObj{ get{ return indexObj; } set{ indexObj = value; } }
	public Vector3 PosStart{ get { return posStart; } set{ posStart = value; } }
	public Vector3 PosEnd{ get { return posEnd; } set{ posEnd = value; } }
	public GameObject ObjSkilll{ get{ return objSkilll; } set{ objSkilll = value; } }
	public GameObject ObjPlayer{ get{ return objPlayer; } set{ objPlayer = value; } }
	public GameObject ObjEnemy{ get{ return objEnemy; } set{ objEnemy = value; } }
	public float TimeDelay{ get{ return timeDelay; } set{ timeDelay = value; } }
	public float TimeDir{ get{ return timeDir; } set{ timeDir = value; } }
	public int CountAction{ get{ return countAction; } set{ countAction = value; } }
	public float Dame{ get{ return dame; } set{ dame = value; } }
	public float Health{ get{ return health; } set{ health = value; } }
	public float Armor{ get{ return armor; } set{ armor = value; } }
	public float BonusDame{ get{ return bonusDame; } set{ bonusDame = value; } }
	public bool IsStuned{ get{ return isStuned; } set{ isStuned = value; } }
	public int IndexSkill{ get{ return indexSkill; } set{ indexSkill = value; } }
}
