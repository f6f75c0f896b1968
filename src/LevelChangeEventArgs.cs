/*
 * Event data that carries a level and chapter change as new and old values.
 */
using UnityEngine;
using DragonWarrior2.LevelManager;
using Core.Model;
using System;
using LitJson;

public class LevelChangeEventArgs : EventArgs
{
    #region constructor
    /// <summary>
    /// The arguments come in the order new level, old level, new chapter, old chapter. The private
    /// setters keep the values fixed after construction.
    /// </summary>
    public LevelChangeEventArgs(int newLevel, int oldLevel, int newChapter, int oldChapter)
    {
        NewLevel = newLevel;
        OldLevel = oldLevel;
        NewChapter = newChapter;
        OldChapter = oldChapter;
    }
    #endregion constructor

    #region properties
    public int NewLevel { get; private set; }

    public int OldLevel { get; private set; }

    public int NewChapter { get; private set; }

    public int OldChapter { get; private set; }
    #endregion properties
}
