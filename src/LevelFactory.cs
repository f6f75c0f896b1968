/*
 * Builds Level objects from the JSON config and PlayerPrefs. LoadLevelData and SaveLevelSelected
 * first map the hero id to a chapter through SetChapter. Because the Level setters run, creating a
 * Level this way also writes its values to PlayerPrefs.
 */
using DragonWarrior2.LevelManager;
using Core.Util;
using LitJson;
using Core.Model;
using UnityEngine;

public class LevelFactory {
    private int idChapter;
    public Level LoadLevelData(LitJson.JsonData jsonvalue,int idHero)
    {
        Level levelData = new Level();

        SetChapter(idHero);
        levelData.Chapter = idChapter;

        // A saved value wins, and otherwise the chapter's openAll entry is the default. For
        // example, idHero 2 gives chapter 1 and the key chapterlvopened1.
        levelData.LevelOpened = PlayerPrefs.GetInt("chapterlvopened" + idChapter,Utils.GetInt(jsonvalue["data"]["chapter"][idChapter]["openAll"].ToString()));

        return levelData; 
    }

    /// <summary>
    /// Save level selected
    /// </summary>
    /// <param name="levelSelected">level selected</param>
    /// <returns>level data</returns>
    public Level SaveLevelSelected(int idHero,int levelSelected)
    {
        SetChapter(idHero);
        Level levelData = new Level
        {
            Chapter = idChapter,
            LevelSelected = levelSelected
        };
        return levelData;
    }

    /// <summary>
    /// Uses its own idChapter argument, not the field. The LevelSelected setter also saves
    /// indexLevel as the current level.
    /// </summary>
    public Level LoadDataBoss(LitJson.JsonData jsonvalue,int indexLevel,int idChapter)
    {
        Level levelData = new Level();

        JsonData levelSelect = jsonvalue["data"]["chapter"][idChapter]["level"][indexLevel];
        int count = levelSelect["idBoss"].Count;
        levelData.countEnemyInLevel = count;
        levelData.LevelSelected = indexLevel;
        for (int i = 0; i < count; i++)
        {
            int ID = Core.Util.Utils.GetInt(levelSelect["idBoss"][i]["idEnemy"].ToString());
            levelData.lstidEnemy.Add(ID);
        }

        return levelData;

    }

    public void SetChapter(int idHero)
    {
        // Hero ids 1 to 4 map to chapters 0 to 3. Id 0, or any other id, leaves idChapter at its
        // previous value, which is 0 on a new factory.
        switch (idHero)
        {
            case 0:
                break;
            case 1:
                idChapter = 0;
                break;
            case 2:
                idChapter = 1;
                break;
            case 3:
                idChapter = 2;
                break;
            case 4:
                idChapter = 3;
                break;
        }
    }

}
