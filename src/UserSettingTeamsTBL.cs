/*
 * Loads per-team settings, each pairing a team with its default skin, into a dictionary keyed by
 * team TID. Lookups go through the singleton: GetData fetches one team's row and GetTeamList lists
 * every loaded team TID.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 팀별 셋팅 데이터
/// </summary>
public class UserSettingTeamData
{
    public int TID;
    public int teamTID;         // 팀 TID
    public int defaultSkinTID;  // 해당 팀 디폴트 유니폼
}

/// <summary>
/// 팀 유니폼 셋팅 데이터 리스트
/// </summary>
public class UserSettingTeamTBL : Singleton<UserSettingTeamTBL>, ITable
{
    /// <summary>
    /// Keyed by teamTID, not by the row's own TID.
    /// </summary>
    private Dictionary<int, UserSettingTeamData> dicData;   // 팀 셋팅 데이터 리스트

    public static int Count { get { return Inst.dicData.Count; } }

    public UserSettingTeamTBL()
    {
        dicData = new Dictionary<int, UserSettingTeamData>();
    }

    public string ToString()
    {
        return string.Format("UserSettingTeamTBL({0})", dicData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "UserSettingTeam");
    }
    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (false == tableReader.Open(path, file, false)) return false;

        string[] buff;
        while (tableReader.ReadLine(out buff))
        {
            UserSettingTeamData data = new UserSettingTeamData();
            int i = 0;
            data.TID = int.Parse(buff[i++]);
            data.teamTID = int.Parse(buff[i++]);
            data.defaultSkinTID = int.Parse(buff[i++]);
            // Dictionary.Add throws ArgumentException if two rows share a teamTID, which aborts
            // the load.
            dicData.Add(data.teamTID, data);
        }
        tableReader.Close();
        return true;
    }

    /// <summary>
    /// 팀 셋팅 데이터를 가져온다
    /// </summary>
    /// <param name="teamTID"></param>
    /// <returns></returns>
    public static UserSettingTeamData GetData(int teamTID)
    {
        UserSettingTeamData data = null;
        // A missing team is logged as an error and null is returned, so callers need to check the
        // result.
        if (false == Inst.dicData.TryGetValue(teamTID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : UserSettingTeamData({1}) is not exists!", Inst.ToString(), teamTID);
        }
        return data;
    }

    public static List<int> GetTeamList()
    {
        List<int> list = new List<int>();
        foreach(var pair in Inst.dicData)
        {
            list.Add(pair.Value.teamTID);
        }
        // Returns null rather than an empty list when no teams are loaded. Otherwise the order
        // follows dictionary enumeration.
        return (list.Count <= 0 ? null : list);
    }
}
