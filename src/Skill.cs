/*
 * Pairs an id and a name with a CoreSkill, which TypeSkill replaces on creation.
 */
using UnityEngine;

public class Skill {
	public int idSkill{get;set;}
	public string nameSkill{get;set;}
	public CoreSkill coreSkill=new CoreSkill();
}
