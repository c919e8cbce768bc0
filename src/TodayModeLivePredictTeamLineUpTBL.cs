/*
 * Loads the TodayModeLivePredictTeamLineUp table into per-team lists of player lineup entries and
 * serves them by team ID. The list object is created and cleared only after a successful open, so
 * a reload replaces earlier rows and a failed open keeps them. GetDatas returns null before any
 * load, or for a team with no rows.
 */
using System.Collections.Generic;
using UnityEngine;


public class TodayModeLivePredictTeamLineUpTBL : Singleton<TodayModeLivePredictTeamLineUpTBL>, ITable
{
    public TodayModeLivePredictTeamLineUpDataList lst;

    /// <summary>
    /// 終了
    /// </summary>
    public void Destroy()
    {
        if (lst != null) lst.Destroy();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public bool Initialize()
    {
        return LoadData("TBL", "TodayModeLivePredictTeamLineUp");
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

        if (lst == null) lst = new TodayModeLivePredictTeamLineUpDataList();
        lst.Initialize();

        string[] words;
        // Declared once outside the loop; the struct is copied into the list on Add, so reusing
        // the variable for each row leaves stored entries untouched.
        TodayModeLivePredictTeamLineUpData data;

        while (tableReader.ReadLine(out words))
        {

            // Each row needs four integer columns: team, player, order and position.
            int index = 0;

            data = new TodayModeLivePredictTeamLineUpData();
            data.teamTID = int.Parse(words[index++]);
            data.playerTID = int.Parse(words[index++]);
            data.order = int.Parse(words[index++]);
            data.positionID = int.Parse(words[index++]);

            lst.Add(data);
        }

        tableReader.Close();

        return true;
    }

    // ===================================
    // 情報指定取得
    public static List<TodayModeLivePredictTeamLineUpData> GetDatas(int teamTID)
    {
        if(Inst.lst == null) return null;
        return Inst.lst.GetDatas(teamTID);
    }
}
