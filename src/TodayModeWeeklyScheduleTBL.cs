/*
 * Loads the TodayModeWeeklySchedule table, mapping each TID to a month and week, and serves rows
 * by TID through the static GetData. Rows are added only on load and removed by Destroy. A failed
 * open returns false before any row is read.
 */
using System.Collections.Generic;
using UnityEngine;


public class TodayModeWeeklyScheduleTBL : Singleton<TodayModeWeeklyScheduleTBL>, ITable
{
    // ===================================

    private Dictionary<int, TodayModeWeeklyScheduleData>    dicData = null;

	public TodayModeWeeklyScheduleTBL() : base()
	{
		dicData = new Dictionary<int, TodayModeWeeklyScheduleData>();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public bool Initialize()
	{
		return LoadData("TBL", "TodayModeWeeklySchedule");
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
			int index = 0;

            TodayModeWeeklyScheduleData data = new TodayModeWeeklyScheduleData();
			// Three integer columns per row; a repeated TID makes Dictionary.Add throw.
			data.TID                = int.Parse(words[index++]);
            data.month              = int.Parse(words[index++]);
            data.week               = int.Parse(words[index++]);
            dicData.Add(data.TID, data);
        }

		tableReader.Close();

		return true;
	}

	// ===================================
	public static TodayModeWeeklyScheduleData GetData(int TID)
	{
		TodayModeWeeklyScheduleData data = null;
		// An unknown TID logs an error and returns null.
		if( !Inst.dicData.TryGetValue(TID, out data) )
		{				
			Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString() , TID);
		}

		return data;
	}
}
