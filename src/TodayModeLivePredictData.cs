/*
 * Holds one team's predictable lineup for a match day (a starting pitcher and a batter list) and
 * groups these records by match day. Initialize must run before Add, since Add does nothing while
 * the dictionary is null. GetData finds a team by scanning that day's list.
 */
using System.Collections.Generic;

// 本日ライブの予想対象となれるラインナップ先発投手・打順、選手情報
public class TodayModeLivePredictLineUpData
{
    public TodayModeLivePredictLineUpData() { this.batters = new List<int>(); }
    public int matchDay;
    public int teamTID;
    public int startPitcherTID;
    /// <summary>
    /// The setter is private, so callers fill the batters by adding to the list the constructor
    /// creates.
    /// </summary>
    public List<int> batters { get; private set; }
}

// 本日ライブの予想対象となれるラインナップ先発投手・打順、選手情報
public class TodayModeLivePredictLineUpDataList
{
    public Dictionary<int, List<TodayModeLivePredictLineUpData>> dic;

    public void Initialize()
    {
        if (dic == null)
        {
            dic = new Dictionary<int, List<TodayModeLivePredictLineUpData>>();
        }
        dic.Clear();
    }

    public void Destroy()
    {
        foreach (var value in dic)
        {
            value.Value.Clear();
        }
        dic.Clear();
    }

    public void Add(TodayModeLivePredictLineUpData data)
    {
        if (dic == null) return;
        // The first record for a day creates that day's list; later records for the same day
        // append in load order.
        if (!dic.ContainsKey(data.matchDay))
        {
            dic.Add(data.matchDay, new List<TodayModeLivePredictLineUpData>());
        }
        dic[data.matchDay].Add(data);
    }

    public List<TodayModeLivePredictLineUpData> GetDatas(int matchDay)
    {
        // Returns the stored list itself, or null when the day has no records.
        if (!dic.ContainsKey(matchDay)) return null;
        return dic[matchDay];
    }

    // 指定した試合日の指定したチームのデータ
    public TodayModeLivePredictLineUpData GetData(int matchDay, int teamTID)
    {
        List<TodayModeLivePredictLineUpData> tmpList = GetDatas(matchDay);
        if (tmpList != null)
        {
            // Linear scan; if two records share a team on one day, the one added first is
            // returned.
            foreach (var data in tmpList)
            {
                if (data.teamTID == teamTID)
                {
                    return data;
                }
            }
        }
        return null;
    }
}
