/*
 * Reads the TodayModeLivePredictLineUp table into a lineup list grouped by match day and exposes
 * static lookups by day, and by day plus team. LoadData opens the file first and only then creates
 * or clears the list, so a failed open leaves earlier data in place. The static getters return
 * null until a load has created the list.
 */
using System.Collections.Generic;
using UnityEngine;


public class TodayModeLivePredictLineUpTBL : Singleton<TodayModeLivePredictLineUpTBL>, ITable
{
    public TodayModeLivePredictLineUpDataList list;

    /// <summary>
    /// 終了
    /// </summary>
    public void Destroy()
    {
        if (list != null) list.Destroy();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public bool Initialize()
    {
        return LoadData("TBL", "TodayModeLivePredictLineUp");
    }

    // ===================================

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

        if (list == null) list = new TodayModeLivePredictLineUpDataList();
        // Clears rows from an earlier load, so a reload replaces them rather than appending.
        list.Initialize();

        string[] words;

        while (tableReader.ReadLine(out words))
        {

            // Each row needs twelve columns: match day, team, starting pitcher, then nine batters.
            // A shorter row throws IndexOutOfRangeException, and a non-numeric cell throws
            // FormatException.
            int index = 0;

            TodayModeLivePredictLineUpData data = new TodayModeLivePredictLineUpData();
            data.matchDay = int.Parse(words[index++]);
            data.teamTID = int.Parse(words[index++]);
            data.startPitcherTID = int.Parse(words[index++]);
            // Batters keep column order, so batters[0] holds the row's fourth column and
            // batters[8] its twelfth.
            data.batters.Add(int.Parse(words[index++]));
            data.batters.Add(int.Parse(words[index++]));
            data.batters.Add(int.Parse(words[index++]));
            data.batters.Add(int.Parse(words[index++]));
            data.batters.Add(int.Parse(words[index++]));
            data.batters.Add(int.Parse(words[index++]));
            data.batters.Add(int.Parse(words[index++]));
            data.batters.Add(int.Parse(words[index++]));
            data.batters.Add(int.Parse(words[index++]));
            list.Add(data);
        }

        tableReader.Close();

        return true;
    }

    // ===================================
    // 情報指定取得
    public static List<TodayModeLivePredictLineUpData> GetDatas(int matchDay)
    {
        if (Inst.list == null) return null;
        return Inst.list.GetDatas(matchDay);
    }

    public static TodayModeLivePredictLineUpData GetData(int matchDay, int teamTID)
    {
        if (Inst.list == null) return null;
        return Inst.list.GetData(matchDay, teamTID);
    }
}
