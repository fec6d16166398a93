/*
 * A lazily created singleton that reads per-level best records and the current level from
 * PlayerPrefs. It formats seconds as two-digit minutes and seconds joined by a dot. Callers set
 * runTime, and curTimeString truncates it to whole seconds.
 */
using UnityEngine;

public class GameManager
{
    static GameManager _instance;
    public static GameManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameManager();
            }
            return _instance;
        }
    }

    public float runTime { get; set; }

    public int GetLevelRecord(int level)
    {
        string keyStr = "LevelRecord" + level;
        if (PlayerPrefs.HasKey(keyStr))
        {
            return PlayerPrefs.GetInt(keyStr);
        }
        // A level with no saved record reads as 0, which formats as 00.00.
        return 0;
    }

    public string GetLevelRecordString(int level)
    {
        int time = GetLevelRecord(level);
        // Example: 125 seconds gives 125 / 60 = 2 and 125 % 60 = 5, so the result is 02.05;
        // minutes above 99 simply print more digits.
        return string.Format("{0:D2}", time / 60) + "."
            + string.Format("{0:D2}", time % 60);
    }

    public string curTimeString
    {
        get
        {
            int time = (int)runTime;
            return string.Format("{0:D2}", time / 60) + "."
                + string.Format("{0:D2}", time % 60);
        }
    }

    public string curLevelRecordString
    {
        get
        {
            // The record key is built from the saved level, for example LevelRecord3 when ToLevel
            // is 3.
            return GetLevelRecordString(curLevel);
        }
    }

    public int curLevel
    {
        get
        {
            // Returns 0 when no ToLevel key has been saved.
            return PlayerPrefs.HasKey("ToLevel")? PlayerPrefs.GetInt("ToLevel"):0;
        }
    }
}
