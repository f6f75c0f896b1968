using System.Collections.Generic;

namespace DragonWarrior2.DataObject
{
    /// <summary>
    /// A hero as datagame's "character" entry gives it.
    /// </summary>
    public class Character
    {
        public int id;
        public string name;
        public int health;
        public int mana;
        public int block;
        public int level;
        public List<Skill> lstSkill = new List<Skill>();
    }
}
