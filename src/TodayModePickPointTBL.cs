/*
 * Loads the TodayModeOnePickExchangePoint table into a TID-keyed dictionary and also builds TID
 * lists for batters and pitchers. Each row's type decides which lists get its TID: Batter or
 * Pitcher goes to one list, and Common goes to both. Both lists are sorted once after reading, so
 * GetDataByType returns TIDs in ascending order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class TodayModePickPointTBL : Singleton<TodayModePickPointTBL>, ITable
{
    /// <summary>
    /// 種類
    /// </summary>
    public enum PointType
    {
        Common = 0,
        Batter,
        Pitcher,

        total
    }

    // ===================================

    private Dictionary<int, TodayModePickPointData> dicData = null;
    private List<int>                               listBatter = null;
    private List<int>                               listPitcher = null;


	public TodayModePickPointTBL() : base()
	{
		dicData = new Dictionary<int, TodayModePickPointData>();
        listBatter = new List<int>();
        listPitcher = new List<int>();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public bool Initialize()
	{
		return LoadData("TBL", "TodayModeOnePickExchangePoint");
	}

	/// <summary>
	/// 終了
	/// </summary>
	public void Destroy()
	{
        dicData.Clear();
	}

	/// <summary>
	/// データ読み込み
	/// </summary>
	/// <param name="path">path</param>
	/// <param name="file">file name</param>
	/// <returns>true:success</returns>
	private bool LoadData(string path, string file)
	{
		//-----
		TableReader tableReader = new TableReader();

		if (!tableReader.Open(path, file, false))
		{
			return false;
		}

		string[] words;

		while (tableReader.ReadLine(out words))
		{
            TodayModePickPointData        data = new TodayModePickPointData();

			int index = 0;
			data.TID            = int.Parse(words[index++]);
            data.type           = (PointType)int.Parse(words[index++]);
            data.record         = words[index++];
            data.point          = int.Parse(words[index++]);

            // A type value outside 0 to 2 is stored in the dictionary but joins neither list.
            switch (data.type)
            {
                case PointType.Batter:  listBatter.Add(data.TID);   break;
                case PointType.Pitcher: listPitcher.Add(data.TID);  break;
                case PointType.Common:
                    listBatter.Add(data.TID);
                    listPitcher.Add(data.TID);
                    break;
            }
            
            // Dictionary.Add throws ArgumentException on a repeated TID, stopping the load.
            dicData.Add(data.TID, data);
		}

		tableReader.Close();

        listBatter.Sort(SortByTID);
        listPitcher.Sort(SortByTID);

		return true;
	}

    /// <summary>
    /// Ascending comparer; for example, 7 against 3 gives 1, so 3 sorts ahead of 7.
    /// </summary>
    private int SortByTID(int lv, int rv)
    {
        if (lv < rv) return -1;
        if (lv > rv) return 1;
        return 0;
    }

	// ===================================
	public static TodayModePickPointData GetData(int TID)
	{
		TodayModePickPointData  data = null;

		// A missing TID logs an error and returns null, so callers need to check the result.
		if( !Inst.dicData.TryGetValue(TID, out data) )
		{				
			Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString() , TID);
		}

		return data;
	}

    // 種類指定
    public static List<int> GetDataByType(bool isBatter)
    {
        // Returns the table's own list rather than a copy, so a caller's changes show up in later
        // calls.
        return (isBatter) ? Inst.listBatter : Inst.listPitcher;
    }
}
