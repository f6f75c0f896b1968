using System.Collections.Generic;

namespace DragonWarrior2.DataObject
{
    /// <summary>
    /// A level as leveldata gives it: its bosses, waves and enemies.
    /// </summary>
    public class LevelData
    {
        public int idLevel;
        public int soBoss;
        public int maxWave;
        public List<Enemy> lstEnemy = new List<Enemy>();
    }
}
