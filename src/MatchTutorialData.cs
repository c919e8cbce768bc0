/*
 * Loads tutorial rows from the MatchTutorial table and groups them by group number, so callers can
 * fetch one step, a whole group, or the group tied to a game state. MatchTutorialTBL owns one
 * MatchTutorialDataList, fills it in LoadData in file order, and forwards each static lookup to
 * it. Initialize must run before any lookup, because the list is only created there. Destroy
 * empties the dictionary and drops both references.
 */
using System.Collections.Generic;


public class MatchTutorialDataList
{
    /// <summary>
    /// Maps a group number to that group's rows in the order they were added. No stored list is
    /// ever empty, because Add creates a list only just before appending to it.
    /// </summary>
    public Dictionary<int, List<MatchTutorialData>> dic { get; private set; }
    public int count
    {
        // Counts groups, not rows, and reads 0 once Destroy has set the dictionary to null.
        get { return null == dic ? 0 : dic.Count; }
    }

    public MatchTutorialDataList()
    {
        dic = new Dictionary<int, List<MatchTutorialData>>();
    }

    public void Destroy()
    {
        if (null != dic)
        {
            dic.Clear();
            dic = null;
        }
    }

    public void Add(MatchTutorialData data)
    {
        if (false == dic.ContainsKey(data.group))
        {
            dic.Add(data.group, new List<MatchTutorialData>());
        }

        List<MatchTutorialData> list = dic[data.group];
        list.Add(data);
    }

    public MatchTutorialData GetData(int group, int order)
    {
        if (dic.ContainsKey(group))
        {
            // Linear scan. If two rows in a group share an order value, the one added first is
            // returned.
            foreach(var data in dic[group])
            {
                if(order == data.order)
                {
                    return data;
                }
            }
        }

        return null;
    }

    public List<MatchTutorialData> GetDatas(int group)
    {
        if (dic.ContainsKey(group))
        {
            return dic[group];
        }

        return null;
    }

    public List<MatchTutorialData> GetDatas(Match.GameStateType gameStateType)
    {
        // Only the first row of each list is checked, so a group's game state is taken from that
        // row. Indexing [0] cannot fail because stored lists are never empty. The first matching
        // group in dictionary enumeration order is returned.
        foreach(var pair in dic)
        {
            if(gameStateType == pair.Value[0].gameStateType)
            {
                return pair.Value;
            }
        }

        return null;
    }
}

public class MatchTutorialTBL : Singleton<MatchTutorialTBL>, ITable
{
    private MatchTutorialDataList lst;

    public static int count
    {
        get { return Inst.lst == null ? 0 : Inst.lst.count; }
    }

    public void Destroy()
    {
        if (null != lst)
        {
            lst.Destroy();
            lst = null;
        }
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MatchTutorial");
    }

    public bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (false == tableReader.Open(path, file, false))
            return false;

        lst = new MatchTutorialDataList();
        string[] buff;
        while (tableReader.ReadLine(out buff))
        {
            MatchTutorialData data = new MatchTutorialData();
            int i = 0;

            // Columns are read by position: tID, group, order, game state as its integer enum
            // value, playType, inPlayType, condition. A non-numeric cell throws FormatException
            // and a short row throws IndexOutOfRangeException.
            data.tID = int.Parse(buff[i++]);
            data.group = int.Parse(buff[i++]);
            data.order = int.Parse(buff[i++]);
            data.gameStateType = (Match.GameStateType)int.Parse(buff[i++]);
            data.playType = int.Parse(buff[i++]);
            data.inPlayType = int.Parse(buff[i++]);
            data.condition = int.Parse(buff[i++]);

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }

    public static MatchTutorialData GetData(int group, int order)
    {
        return Inst.lst.GetData(group, order);
    }

    public static List<MatchTutorialData> GetDatas(int group)
    {
        return Inst.lst.GetDatas(group);
    }

    public static List<MatchTutorialData> GetDatas(Match.GameStateType gameState)
    {
        return Inst.lst.GetDatas(gameState);
    }
}
