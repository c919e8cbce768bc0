/*
 * Loads the TodayModeOnePickRankReward table into a TID-keyed dictionary of rank-range rewards.
 * GetData fetches a row by TID. GetDataSection maps a rank to the row whose range holds it, and
 * otherwise falls back to the row with the largest upper bound. GetDicData exposes the dictionary
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class TodayModePickRewardTBL : Singleton<TodayModePickRewardTBL>, ITable
{
    private Dictionary<int, TodayModePickRewardData> dicData = null;

	public TodayModePickRewardTBL() : base()
	{
		dicData = new Dictionary<int, TodayModePickRewardData>();
	}

    /// <summary>
    /// 初期化
    /// </summary>
    public bool Initialize()
	{
		return LoadData("TBL", "TodayModeOnePickRankReward");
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
            TodayModePickRewardData        data = new TodayModePickRewardData();

			int index = 0;
			data.TID                = int.Parse(words[index++]);
            data.sectionMin         = int.Parse(words[index++]);
            data.sectionMax         = int.Parse(words[index++]);
            data.rewardItemTID      = int.Parse(words[index++]);
            data.rewardItemCount    = int.Parse(words[index++]);
            // A repeated TID makes Dictionary.Add throw and halts the load.
            dicData.Add(data.TID, data);
		}

		tableReader.Close();

		return true;
	}

	// ===================================
	public static TodayModePickRewardData GetData(int TID)
	{
		TodayModePickRewardData  data = null;

		if( !Inst.dicData.TryGetValue(TID, out data) )
		{				
			Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString() , TID);
		}

		return data;
	}

    /// <summary>
    /// Returns the first row, in dictionary enumeration order, with sectionMin &lt;= rank &lt;=
    /// sectionMax. For example, sectionMin 11 and sectionMax 20 match rank 15.
    /// </summary>
    public static TodayModePickRewardData GetDataSection(int rank)
    {
        TodayModePickRewardData data = null;
        // Tracks the TID with the greatest sectionMax seen so far. It stays 0 if every sectionMax
        // is 0 or below, or if the table is empty.
        int lastTID = 0;
        int lastDataMax = 0;
        foreach (KeyValuePair<int, TodayModePickRewardData> val in Inst.dicData)
        {
            // The strict comparison keeps the first row among equal maxima.
            if(lastDataMax < val.Value.sectionMax)
            {
                lastDataMax = val.Value.sectionMax;
                lastTID = val.Key;
            }

            if (val.Value.sectionMin <= rank && rank <= val.Value.sectionMax)
            {
                data = val.Value;
                return data;
            }
        }
        // No range matched. For example, rows 1-10 as TID 1 and 11-20 as TID 2 with rank 25 leave
        // lastTID at 2, so TID 2's row is returned; rank 0 lands here too. With lastTID 0 and no
        // TID 0 row, GetData logs an error and returns null.
        return GetData(lastTID);
    }

    public static Dictionary<int, TodayModePickRewardData> GetDicData()
	{
		return Inst.dicData;
	}
}
