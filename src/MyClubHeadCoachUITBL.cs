/*
 * Loads the MyClubHeadCoachUI table into a dictionary keyed by head coach TID. Each row holds five
 * adjusted-player values and ten name-and-value stat pairs for display. GetData returns the row
 * for a coach, or logs an error and returns null when none exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MyClubHeadCoachUIData
{
    public class Stat
    {
        public int name;         
        public int value;        
    }

    public int headCoachTID;
    public int[] adjustPlayers;         
    public Stat[] stats;                // 능력치

    public MyClubHeadCoachUIData()
    {
        adjustPlayers = new int[5];
        // Starts as ten null slots; LoadData creates each Stat object while reading.
        stats = new Stat[10];
    }
}

public class MyClubHeadCoachUITBL : Singleton<MyClubHeadCoachUITBL>, ITable
{//  Resource/Resources/TBL/MyClubHeadCoachUI.xls     감독 UI 설정
    #region private 변수
    private Dictionary<int, MyClubHeadCoachUIData> dicData;
    #endregion

    #region public 정적 함수
    public MyClubHeadCoachUITBL()
    {
        dicData = new Dictionary<int, MyClubHeadCoachUIData>();
    }

    public override string ToString()
    {
        return string.Format("MyClubHeadCoachUI({0})", dicData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubHeadCoachUI");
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
            MyClubHeadCoachUIData data = new MyClubHeadCoachUIData();

            int index = 0;
            data.headCoachTID = int.Parse(ary[index++]);

            // Column layout per row is headCoachTID, five adjustPlayers, then ten name and value
            // pairs, 26 columns in all. A shorter row throws IndexOutOfRangeException.
            for (int i = 0; i < data.adjustPlayers.Length; ++i)
                data.adjustPlayers[i] = int.Parse(ary[index++]);

            for (int i = 0; i < data.stats.Length; ++i)
            {
                data.stats[i] = new MyClubHeadCoachUIData.Stat();
                data.stats[i].name = int.Parse(ary[index++]);
                data.stats[i].value = int.Parse(ary[index++]);
            }

            // A repeated headCoachTID makes Dictionary.Add throw.
            dicData.Add(data.headCoachTID, data);
        }
        tableReader.Close();
        return true;
    }
    #endregion
    #region public 정적 함수

    public static MyClubHeadCoachUIData GetData(int headCoachTID)
    {
        MyClubHeadCoachUIData data = null;
        if (Inst.dicData.TryGetValue(headCoachTID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : id({1}) is not exists!", Inst.ToString(), headCoachTID);
        }
        return data;
    }
    #endregion
}
