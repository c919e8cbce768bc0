/*
 * Loads the TodayModeLivePredictReward table into a list of reward rows and looks rows up by
 * number of correct predictions. LoadData clears the list only after the file opens, so a failed
 * open keeps earlier rows. Both getters read the singleton's list directly and return null if no
 * load has created it.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class TodayModeLivePredictRewardTBL : Singleton<TodayModeLivePredictRewardTBL>, ITable
{
    public List<TodayModeLivePredictRewardData> lst { get; private set; }

    /// <summary>
    /// 終了
    /// </summary>
    public void Destroy()
    {
        if (lst != null) lst.Clear();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public bool Initialize()
    {
        return LoadData("TBL", "TodayModeLivePredictReward");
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

        if (lst == null) lst = new List<TodayModeLivePredictRewardData>();
        lst.Clear();

        string[] words;

        while (tableReader.ReadLine(out words))
        {

            // Columns are fixed: ID, hit count, rate, reward item and reward count. A missing or
            // non-numeric column throws.
            int index = 0;

            TodayModeLivePredictRewardData data = new TodayModeLivePredictRewardData();
            data.tID = int.Parse(words[index++]);
            data.predictHit_Result = int.Parse(words[index++]);
            // float.Parse uses the invariant culture, so the decimal separator is always a dot.
            data.resultRate = float.Parse(words[index++], CultureInfo.InvariantCulture);
            data.rewardItemTID = int.Parse(words[index++]);
            data.rewardCount = int.Parse(words[index++]);
            lst.Add(data);
        }

        tableReader.Close();

        return true;
    }

    // ===================================
    // 情報指定取得

    public static List<TodayModeLivePredictRewardData> GetDatas()
    {
        // Returns the stored list rather than a copy, so a caller's changes affect later lookups.
        if (Inst.lst == null) return null;
        return Inst.lst;
    }

    /// <summary>
    /// Scans in file order and returns the first row whose predictHit_Result equals
    /// predictHitCount, or null if none matches. For example, with rows for 0 to 3 hits, a count of
    /// 5 returns null.
    /// </summary>
    public static TodayModeLivePredictRewardData GetData(int predictHitCount)
    {
        if (Inst.lst != null)
        {
            foreach (TodayModeLivePredictRewardData data in Inst.lst)
            {
                if (data.predictHit_Result == predictHitCount) return data;
            }
        }
        return null;
    }
}
