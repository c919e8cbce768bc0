/*
 * Loads the MyClubHeadCoachEffect table, where each row ties a head coach and a prefer ID to five
 * target values and one added stat ID, and finds rows by that pair. Lookups scan the list and
 * return the first row whose coach and prefer ID both match, or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MyClubHeadCoachEffectData
{
    public int headCoachTID;	
    public int preferID;		
    public int[] targets;       
    public int addStatID;   

    public MyClubHeadCoachEffectData()
    {
        // Sized to 5 here; LoadData reads exactly this many target columns, so this length fixes
        // the row layout.
        targets = new int[5];
    }
}

public class MyClubHeadCoachEffectTBL : Singleton<MyClubHeadCoachEffectTBL>, ITable
{//  Resource/Resources/TBL/MyClubHeadCoachEffect.xls     감독 효과
    #region private 변수
    private List<MyClubHeadCoachEffectData> lst;
    #endregion

    #region public 정적 함수
    public MyClubHeadCoachEffectTBL()
    {
        lst = new List<MyClubHeadCoachEffectData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubHeadCoachEffect");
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
            MyClubHeadCoachEffectData data = new MyClubHeadCoachEffectData();

            int index = 0;
            data.headCoachTID = int.Parse(ary[index++]);
            data.preferID = int.Parse(ary[index++]);

            // Each row therefore has 8 columns: headCoachTID, preferID, five targets, then
            // addStatID.
            for (int i = 0; i < data.targets.Length; ++i)
                data.targets[i] = int.Parse(ary[index++]);

            data.addStatID = int.Parse(ary[index++]);

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }
    #endregion
    #region public 함수
    public static MyClubHeadCoachEffectData GetData(int headCoachTID, int prefer)
    {
        foreach (var item in Inst.lst)
        {
            if (item.headCoachTID.Equals(headCoachTID) && item.preferID.Equals(prefer))
            {
                return item;
            }
        }

        return null;
    }
    #endregion
}
