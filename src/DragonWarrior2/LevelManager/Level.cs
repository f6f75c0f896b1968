/*
 * Holds one chapter's level progress and mirrors most changes into PlayerPrefs through its
 * property setters. LevelOpened and isFighted write to keys suffixed with the current Chapter,
 * while LevelSelected and Chapter write to fixed keys. Chapter must therefore be set before the
 * other two, or they save under the previous chapter. Writing the public underscore fields
 * directly skips this saving.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DragonWarrior2.LevelManager
{
    public class Level
    {
        #region Variable
        public int _levelOpened;
        public bool _isFighted;
        public int _levelSelected;
        public int _chapter;
        public int countEnemyInLevel;
        public List<int> lstidEnemy = new List<int>();
        #endregion

        #region Properties
        public int LevelOpened
        {
            get { return _levelOpened; }
            set
            {
                _levelOpened = value;
                PlayerPrefs.SetInt("chapterlvopened" + Chapter, _levelOpened);
            }
        }

        public bool isFighted
        {
            get { return _isFighted; }
            set
            {
                _isFighted = value;
                // Saved as the text form of the bool, such as "True", because PlayerPrefs has no
                // bool type.
                PlayerPrefs.SetString("levelIsfighted" + Chapter, _isFighted.ToString());
            }
        }

        public int LevelSelected
        {
            get { return _levelSelected; }
            set
            {
                _levelSelected = value;
                PlayerPrefs.SetInt(UIConstant.GlobalData.levelCurrent, _levelSelected);
            }
        }

        public int goldGift { get; set; }

        public int Chapter
        {
            get { return _chapter; }
            set
            {
                _chapter = value;
                PlayerPrefs.SetInt(UIConstant.GlobalData.chapterCurrent, _chapter);
            }
        }
        #endregion
    }
}
