/*
 * Loads the challenge content-attribute table and groups its rows by modeType so callers can fetch
 * every row for a mode or one row by mode and tID. Each table row is ten int columns, and all ten
 * go in order into one ChallengeAttributeData. The static getters read the singleton's list and
 * return null until Initialize has loaded it or once Destroy has cleared it.
 */
using System.Collections.Generic;

/// <summary>
/// Maps each modeType to its rows, and each list keeps the rows in file order.
/// </summary>
public class ChallengeContentAttributeDataList
{
    public ChallengeContentAttributeDataList()
    {
        dic = new Dictionary<int, List<ChallengeAttributeData>>();
    }

    public Dictionary<int, List<ChallengeAttributeData>> dic { get; private set; }

    /// <summary>
    /// Clears each inner list before the dictionary. Lists that Get handed out earlier are these
    /// same instances, so they become empty too.
    /// </summary>
    public void Destroy()
    {
        if (dic == null) return;

        foreach (var item in dic)
        {
            item.Value.Clear();
        }

        dic.Clear();
    }

    public void Add(ChallengeAttributeData data)
    {
        if (data == null) return;

        // The first row seen for a mode creates that mode's list.
        if (!dic.ContainsKey(data.modeType))
        {
            dic.Add(data.modeType, new List<ChallengeAttributeData>());
        }

        var datas = dic[data.modeType];
        datas.Add(data);
    }

    public List<ChallengeAttributeData> Get(int modeType)
    {
        // Returns the stored list itself, not a copy, so a caller that edits it also edits the
        // table. Returns null for an unknown mode.
        return dic.ContainsKey(modeType) ? dic[modeType] : null;
    }

    /// <summary>
    /// Scans the mode's list in order, so if two rows share a tID, the one added first is returned.
    /// Returns null if either the mode or the tID is missing.
    /// </summary>
    public ChallengeAttributeData Get(int modeType, int tID)
    {
        if (dic.ContainsKey(modeType))
        {
            var data = dic[modeType];
            foreach (var item in data)
            {
                if (item.tID == tID)
                {
                    return item;
                }
            }
        }

        return null;
    }
}

public class ChallengeContentAttributeTBL : Singleton<ChallengeContentAttributeTBL>, ITable
{
    public ChallengeContentAttributeDataList lst { get; private set; }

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
        return LoadData("TBL", "ChallengeContentAttribute");
    }

    bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();
        if (false == reader.Open(path, file))
        {
            return false;
        }

		lst = new ChallengeContentAttributeDataList();

        string[] cols;
        int index;
        while (reader.ReadLine(out cols))
        {
            // The ten columns are read in sequence into the constructor's ten arguments. Which
            // column becomes which field is decided by ChallengeAttributeData's constructor.
            index = 0;

            lst.Add(
                new ChallengeAttributeData(
                int.Parse(cols[index++]),
                int.Parse(cols[index++]),
                int.Parse(cols[index++]),
                int.Parse(cols[index++]),
                int.Parse(cols[index++]),
                int.Parse(cols[index++]),
                int.Parse(cols[index++]),
                int.Parse(cols[index++]),
                int.Parse(cols[index++]),
                int.Parse(cols[index++])
                )
            );
        }

        reader.Close();

        return true;
    }

    public static List<ChallengeAttributeData> GetDatas(int modeType)
    {
        if (Inst.lst != null)
            return Inst.lst.Get(modeType);

        return null;
    }

    /// <summary>
    /// Returns null before loading, after Destroy, or when there is no match.
    /// </summary>
    public static ChallengeAttributeData GetData(int modeType, int tID)
    {
        if (Inst.lst != null)
            return Inst.lst.Get(modeType, tID);

        return null;
    }
}
