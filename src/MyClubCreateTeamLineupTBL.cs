/*
 * Loads the MyClubCreateTeamLineup table and groups its rows by teamTID, so each team maps to its
 * list of lineup entries in file order. LoadData sends every parsed row through Add, which checks
 * each new entry against the team's earlier entries and logs conflicts without rejecting them.
 * GetData returns the stored list itself, so changes a caller makes reach the table. The Clone
 * method on the row type gives a separate copy, field by field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MyClubCreateTeamLineupData
{
    public int teamTID;
    public int cardKind;
    public int cardTID;
    public int lineupIndex;
    public int position;

    /// <summary>
    /// Copies the five int fields into a new object, so editing the clone leaves the table row
    /// untouched.
    /// </summary>
    public MyClubCreateTeamLineupData Clone()
    {
        MyClubCreateTeamLineupData clone = new MyClubCreateTeamLineupData();

        clone.teamTID = teamTID;
        clone.cardKind = cardKind;
        clone.cardTID = cardTID;
        clone.lineupIndex = lineupIndex;
        clone.position = position;

        return clone;
    }
}

public class MyClubCreateTeamLineupTBL : Singleton<MyClubCreateTeamLineupTBL>, ITable
{//  Resource/Resources/TBL/MyClubCreateTeamLineup.xls     만들어진 구단 라인업 기본 라인업으로 등록한다.
    #region private 변수
    private Dictionary<int, List<MyClubCreateTeamLineupData>> dicData;
    #endregion
    #region public 정적 함수

    public MyClubCreateTeamLineupTBL()
    {
        dicData = new Dictionary<int, List<MyClubCreateTeamLineupData>>();
    }

    public override string ToString()
    {
        return string.Format("MyClubCreateTeamLineupTBL({0})", dicData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubCreateTeamLineup");
    }

    public void Destroy()
    {
        dicData.Clear();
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
            MyClubCreateTeamLineupData data = new MyClubCreateTeamLineupData();

            int index = 0;
            data.teamTID = int.Parse(ary[index++]);
            data.cardKind = int.Parse(ary[index++]);
            data.cardTID = int.Parse(ary[index++]);
            data.lineupIndex = int.Parse(ary[index++]);
            data.position = int.Parse(ary[index++]);

            Add(data);
        }
        tableReader.Close();
        return true;
    }
    #endregion
    #region public 함수
    /// <summary>
    /// Public, so code outside LoadData can append entries to a team after loading, and those
    /// entries go through the same duplicate checks.
    /// </summary>
    public void Add(MyClubCreateTeamLineupData data)
    {
        List<MyClubCreateTeamLineupData> list;
        if (dicData.TryGetValue(data.teamTID, out list))
        {
            for (int i = 0; i < list.Count; ++i)
            {
                // Only positions below 10 must be unique within a team. For example, two entries
                // at position 12 pass silently, while two at position 3 log an error. A repeated
                // cardTID is logged at any position.
                if (data.position < 10
                    && list[i].position == data.position)
                {
                    Debug.LogErrorFormat("[MyClubCreateTeamLineupTBL] position exists : {0}, {1}", data.cardTID, list[i].cardTID);
                }

                if (list[i].cardTID == data.cardTID)
                {
                    Debug.LogErrorFormat("[MyClubCreateTeamLineupTBL] player exists : {0}", data.cardTID);
                }
            }

            // The entry is appended even when a conflict was logged above.
            list.Add(data);
        }
        else
        {
            list = new List<MyClubCreateTeamLineupData>();
            list.Add(data);
            dicData.Add(data.teamTID, list);
        }
    }

    public static List<MyClubCreateTeamLineupData> GetData(int teamTID)
    {
        List<MyClubCreateTeamLineupData> list;
        // An unknown team logs an error and returns null.
        if (Inst.dicData.TryGetValue(teamTID, out list) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : team({1}) is not exists!", Inst.ToString(), teamTID);
        }

        return list;
    }
    #endregion
}
