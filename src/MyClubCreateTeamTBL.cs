/*
 * Loads the MyClubCreateTeam table into both a dictionary keyed by TID and a list in file order,
 * and the two hold the same row objects. GetData serves keyed lookups, and GetList hands back the
 * ordered list itself. Callers therefore see every row, including rows with isUse false, and must
 * filter or sort by sortingOrder themselves. Destroy clears both collections together, which keeps
 * them in step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MyClubCreateTeamData
{
    public int TID;
    public int teamGroupTID;
    public int sortingOrder;
    public int itemTID;
    public long itemCount;
    public bool isUse;
    public bool isStart;
}

public class MyClubCreateTeamTBL : Singleton<MyClubCreateTeamTBL>, ITable
{//  Resource/Resources/TBL/MyClubCreateTeam.xls     팀 만드는 토큰 종류와 설정값
    #region private 변수
    private Dictionary<int, MyClubCreateTeamData> dicData;
    private List<MyClubCreateTeamData> lstData;
    #endregion

    #region public 변수
    public int count
    {
        // Counts the dictionary's entries, which match the list's rows.
        get { return dicData == null ? 0 : dicData.Count; }
    }
    #endregion

    #region public 정적 함수

    public MyClubCreateTeamTBL()
    {
        dicData = new Dictionary<int, MyClubCreateTeamData>();
        lstData = new List<MyClubCreateTeamData>();
    }

    public override string ToString()
    {
        return string.Format("MyClubCreateTeam({0})", dicData.Count);
    }
	
    public bool Initialize()
    {
        return LoadData("TBL", "MyClubCreateTeam");
    }

    public void Destroy()
    {
        dicData.Clear();
        lstData.Clear();
    }

    #endregion
    #region private 함수
    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (tableReader.Open(path, file) == false)
            return false;

        string[] ary;

        while (tableReader.ReadLine(out ary))
        {
            int index = 0;
            MyClubCreateTeamData data = new MyClubCreateTeamData();
            data.TID = int.Parse(ary[index++]);
            data.teamGroupTID = int.Parse(ary[index++]);
            data.sortingOrder = int.Parse(ary[index++]);
            data.itemTID = int.Parse(ary[index++]);
            data.itemCount = long.Parse(ary[index++]);
            // Any value above 0 counts as true; 0 or a negative number gives false.
            data.isUse = int.Parse(ary[index++]) > 0 ? true : false;
            data.isStart = int.Parse(ary[index++]) > 0 ? true : false;

            // A repeated TID makes Dictionary.Add throw before the row reaches the list, so the
            // two collections stay in step up to that row.
            dicData.Add(data.TID, data);
            lstData.Add(data);
        }
        tableReader.Close();
        return true;
    }

    #endregion
    #region public 함수
    public static MyClubCreateTeamData GetData(int TID)
    {
        // A zero or negative TID returns null with no error logged, unlike an unknown positive
        // TID.
        if (TID <= 0)
            return null;

        MyClubCreateTeamData data = null;
        if (Inst.dicData.TryGetValue(TID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : Option TID({1}) is not exists!", Inst.ToString(), TID);
        }
        return data;
    }

    public static List<MyClubCreateTeamData> GetList()
    {
        // Returns the stored list itself, not a copy.
        return Inst.lstData;
    }
    #endregion
}
