/*
 * Loads the MyClubHeadCoachCost table into a list and finds cost rows by buy type, optionally
 * narrowed by a remaining-time range. Both lookups scan in file order and return the first
 * matching row, or null, so row order decides which row wins when ranges overlap.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MyClubHeadCoachCostData
{
    public int TID;
    public int buyType;			     			
    public int remainMin;           			
    public int remainMax;           			
    public int costType;			
    public int costValue;                       
    public int expireTime;          
}

public class MyClubHeadCoachCostTBL : Singleton<MyClubHeadCoachCostTBL>, ITable
{//  Resource/Resources/TBL/MyClubHeadCoachCost.xls     감독 구매 비용 설정
    #region private 변수
    private List<MyClubHeadCoachCostData> lst;
    #endregion
    #region public 정적 함수

    public MyClubHeadCoachCostTBL()
    {
        lst = new List<MyClubHeadCoachCostData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubHeadCoachCost");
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
            MyClubHeadCoachCostData data = new MyClubHeadCoachCostData();

            int index = 0;
            data.TID = int.Parse(ary[index++]);
            data.buyType = int.Parse(ary[index++]);
            // remainMin and remainMax are the bounds the two-argument GetData compares the passed
            // time against.
            data.remainMin = int.Parse(ary[index++]);
            data.remainMax = int.Parse(ary[index++]);
            data.costType = int.Parse(ary[index++]);
            data.costValue = int.Parse(ary[index++]);
            data.expireTime = int.Parse(ary[index++]);

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }
    #endregion

    #region public 함수
    /// <summary>
    /// Ignores the remaining-time range and returns the first row with this buyType.
    /// </summary>
    public static MyClubHeadCoachCostData GetData(int buyType)
    {
        foreach(var item in Inst.lst)
        {
            if(item.buyType.Equals(buyType))
            {
                return item;
            }
        }

        return null;
    }

    public static MyClubHeadCoachCostData GetData(int buyType, int remainTime)
    {
        foreach (var item in Inst.lst)
        {
            // Both bounds are inclusive. With remainMin 0 and remainMax 59, a remainTime of 0 or
            // 59 matches and 60 does not. A time outside every range for that buyType gives null.
            if (item.buyType.Equals(buyType) && item.remainMin <= remainTime && remainTime <= item.remainMax)
            {
                return item;
            }
        }

        return null;
    }
    #endregion
}
