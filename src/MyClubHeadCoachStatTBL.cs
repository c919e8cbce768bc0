/*
 * Loads the MyClubHeadCoachStat table, where each row gives a tID followed by stat bonuses, into a
 * list of StatUnit-backed rows that are found by tID. GetData scans in file order and returns the
 * first match, or null.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClubHeadCoachStatData
{
    public int tID;                         
    public StatUnit addStat;                

    public MyClubHeadCoachStatData()
    {
        // Each row starts from a StatUnit built here, which LoadData then fills column by column.
        addStat = StatUnit.Build();
    }
}

public class MyClubHeadCoachStatTBL : Singleton<MyClubHeadCoachStatTBL>, ITable
{//  Resource/Resources/TBL/MyClubHeadCoachStat.xls     감독 능력치 상승 설정
    #region private 변수
    private List<MyClubHeadCoachStatData> lst;
    #endregion

    #region public 정적 함수
    public MyClubHeadCoachStatTBL()
    {
        lst = new List<MyClubHeadCoachStatData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubHeadCoachStat"); 
    }

    public void Destroy()
    {
        lst.Clear();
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
            MyClubHeadCoachStatData data = new MyClubHeadCoachStatData();

            int index = 0;
            data.tID = int.Parse(ary[index++]);

            // Reads 21 columns after tID. Column k (0 to 20) is stored under PlayerDetailStat
            // value k, so the enum's order must follow the table's column order.
            for (int i = 0; i < 21; ++i)
            {
                int v = int.Parse(ary[index++]);
                data.addStat.Set((PlayerDetailStat)i, v);
            }

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }
    #endregion
    #region public 정적 함수

    public static MyClubHeadCoachStatData GetData(int tID)
    {
        foreach (var item in Inst.lst)
        {
            if (item.tID.Equals(tID))
            {
                return item;
            }
        }

        return null;
    }
    #endregion
}
