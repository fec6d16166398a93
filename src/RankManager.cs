/// <summary>
/// How a run compares with the level's stored best.
/// </summary>
public class RankManager
{
    static RankManager _instance;
    public static RankManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new RankManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The percent of the record that a run of this many seconds reaches: 100 with no record or a
    /// time at or under it, else record * 100 / time.
    /// </summary>
    public int GetRank(int level, int time)
    {
        int record = GameManager.instance.GetLevelRecord(level);
        if (record == 0 || time <= record)
        {
            return 100;
        }
        return record * 100 / time;
    }
}
