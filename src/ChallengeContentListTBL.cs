/*
 * Loads the challenge content list and groups its rows by modeType, so one call returns all
 * contents for a mode or one content by mode and tID. Each row is five int columns passed in order
 * to a ChallengeContentData. The static getters go through the singleton and return null until
 * Initialize has succeeded or once Destroy has run.
 */
using System.Collections.Generic;

public class ChallengeContentDataList
{
    public ChallengeContentDataList()
    {
        dic = new Dictionary<int, List<ChallengeContentData>>();
    }

    /// <summary>
    /// Keys are modeType values, and each list holds that mode's rows in file order.
    /// </summary>
    public Dictionary<int, List<ChallengeContentData>> dic { get; private set; }

    /// <summary>
    /// Inner lists are cleared before the dictionary, so lists already returned by Get are emptied
    /// as well.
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

    public void Add(ChallengeContentData data)
    {
        if (data == null) return;

        if(!dic.ContainsKey(data.modeType))
        {
            dic.Add(data.modeType, new List<ChallengeContentData>());
        }

        var datas = dic[data.modeType];
        datas.Add(data);
    }

    /// <summary>
    /// Returns the live list, not a copy, or null if the mode has no rows.
    /// </summary>
    public List<ChallengeContentData> Get(int modeType)
    {
        return dic.ContainsKey(modeType) ? dic[modeType] : null;
    }

    /// <summary>
    /// A linear scan of one mode's rows; the first row with the tID wins, and null means no match.
    /// </summary>
    public ChallengeContentData Get(int modeType, int tID)
    {
        if(dic.ContainsKey(modeType))
        {
            var data = dic[modeType];
            foreach (var item in data)
            {
                if(item.tID == tID)
                {
                    return item;
                }
            }
        }

        return null;
    }
}

public class ChallengeContentListTBL : Singleton<ChallengeContentListTBL>, ITable
{
    public ChallengeContentDataList lst { get; private set; }

	public void Destroy()
	{
        if(null != lst)
        {
            lst.Destroy();
            lst = null;
        }
	}

	public bool Initialize()
	{
		return LoadData("TBL", "ChallengeContentList");
	}

	bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file))
		{
			return false;
		}

        lst = new ChallengeContentDataList();

        string[] cols;
        int index;
        while (reader.ReadLine(out cols))
        {
            // The five columns are consumed left to right as the five constructor arguments.
            index = 0;

            lst.Add(
                new ChallengeContentData(
				    int.Parse(cols[index++]),
                    int.Parse(cols[index++]),
                    int.Parse(cols[index++]),
                    int.Parse(cols[index++]),
                    int.Parse(cols[index++])
                    ));
        }

        reader.Close();

        return true;
    }

    /// <summary>
    /// Returns null when the table is not loaded or the mode is unknown.
    /// </summary>
    public static List<ChallengeContentData> GetDatas(int modeType)
    {
        if (Inst.lst != null)
            return Inst.lst.Get(modeType);

        return null;
    }

    public static ChallengeContentData GetData(int modeType, int tID)
    {
        if (Inst.lst != null)
            return Inst.lst.Get(modeType, tID);

        return null;
    }
}
