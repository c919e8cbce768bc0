/*
 * Describes one player's place in a team's predictable lineup and groups these entries by team.
 * Entries are value-type structs, so a field changed on an element read out of a list leaves the
 * stored entry unchanged.
 */
using System.Collections.Generic;

// 本日ライブの予想対象となれるラインナップ先発投手・打順、選手情報
public struct TodayModeLivePredictTeamLineUpData
{
    public int teamTID;
    public int playerTID;
    public int order;
    public int positionID;
}

// 本日ライブの予想対象となれるラインナップ先発投手・打順、選手情報
public class TodayModeLivePredictTeamLineUpDataList
{
    public Dictionary<int, List<TodayModeLivePredictTeamLineUpData>> dic;

    public void Initialize()
    {
        if (dic == null) dic = new Dictionary<int, List<TodayModeLivePredictTeamLineUpData>>();
        dic.Clear();
    }

    public void Destroy()
    {
        if (dic != null)
        {
            foreach (var value in dic)
            {
                value.Value.Clear();
            }
            dic.Clear();
        }
    }

    public void Add(TodayModeLivePredictTeamLineUpData data)
    {
        if (dic == null) return;
        // Entries for the same team append in load order; Add is ignored until Initialize creates
        // the dictionary.
        if (!dic.ContainsKey(data.teamTID))
        {
            dic.Add(data.teamTID, new List<TodayModeLivePredictTeamLineUpData>());
        }
        dic[data.teamTID].Add(data);
    }

    public List<TodayModeLivePredictTeamLineUpData> GetDatas(int teamTID)
    {
        List<TodayModeLivePredictTeamLineUpData> tmpList = null;
        // TryGetValue leaves tmpList null when the team is absent, so null means either no entries
        // or no Initialize yet.
        if (dic != null) dic.TryGetValue(teamTID, out tmpList);
        return tmpList;
    }
}
