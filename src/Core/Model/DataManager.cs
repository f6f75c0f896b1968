/*
 * Static reads and writes of settings and hero progress in PlayerPrefs, each value under its own
 * key and with no cache, so every get reads the saved value and every set saves it at once.
 */
using UnityEngine;

namespace Core.Model
{
    /// <summary>
    /// Settings and hero progress kept in PlayerPrefs.
    /// </summary>
    public static class DataManager
    {
        public static bool IsSound()
        {
            // Sound and music default to on: a key never saved reads 1, and any stored value other
            // than 1 counts as off.
            return PlayerPrefs.GetInt("sound", 1) == 1;
        }

        public static void SaveSound(bool isSound)
        {
            PlayerPrefs.SetInt("sound", isSound ? 1 : 0);
        }

        public static bool GetMusic()
        {
            return PlayerPrefs.GetInt("music", 1) == 1;
        }

        public static void SaveMusic(bool isMusic)
        {
            PlayerPrefs.SetInt("music", isMusic ? 1 : 0);
        }

        public static int GetIndexHero(string key)
        {
            // The caller supplies the whole key, and an unsaved key gives 1, not the 0 that the
            // level and unlock reads give.
            return PlayerPrefs.GetInt(key, 1);
        }

        public static void SetIndexHero(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public static int GetLevelCharacter(int id)
        {
            return PlayerPrefs.GetInt("characterlevel" + id, 0);
        }

        public static void SetLevelCharacter(int id, int value)
        {
            PlayerPrefs.SetInt("characterlevel" + id, value);
        }

        public static int GetUnlockTransform(int id)
        {
            return PlayerPrefs.GetInt("unlocktransform" + id, 0);
        }

        public static void SetUnlockTrans(int id, int value)
        {
            PlayerPrefs.SetInt("unlocktransform" + id, value);
        }

        public static bool CheckHasKeyObject(string key)
        {
            return PlayerPrefs.HasKey(key);
        }
    }
}
