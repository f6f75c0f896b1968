using System.Collections.Generic;

/// <summary>
/// An enemy of a level: name and skills from datagame's "levelEnemy", the rest from its leveldata
/// entry. Dame and PercentSkill are three numbers joined by '-'.
/// </summary>
public class Enemy
{
    public int id;
    public string name;
    public List<Skill> lstSkill = new List<Skill>();
    public float normalrate;
    public float attackrate;
    public int canMove;
    public int wave;
    public int posFirstStart;
    public int health;
    public int mana;
    public string Dame;
    public string PercentSkill;
}
