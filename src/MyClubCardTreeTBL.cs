/*
 * Loads the MyClubCardTree table, which maps a card class TID to a color TID and a background
 * name, and looks rows up by card class. Rows are kept in a list, so GetData is a linear scan that
 * returns the first row with the requested card class, or null when none matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClubCardTreeData
{
    public int cardClassTID;				// 카드 종류별 TID
    public int colorTID;				    // 카드 색
    public string bgName;				    // 카드 배경
}

public class MyClubCardTreeTBL : Singleton<MyClubCardTreeTBL>, ITable
{//  Resource/Resources/TBL/MyClubCardTree.xls     마이구단 감독 카드(특성 카드) UI 정보
    #region private 변수
    private List<MyClubCardTreeData> lst;
    #endregion
    #region public 정적 함수

    public MyClubCardTreeTBL()
    {
        lst = new List<MyClubCardTreeData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubCardTree");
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
            MyClubCardTreeData data = new MyClubCardTreeData();

            int index = 0;
            data.cardClassTID = int.Parse(ary[index++]);
            data.colorTID = int.Parse(ary[index++]);
            // The background name is kept as the raw cell text, with no parsing.
            data.bgName = ary[index++];

            lst.Add(data);
        }
        tableReader.Close();

        return true;
    }

    public static MyClubCardTreeData GetData(int cardClassTID)
    {
        // When two rows share a cardClassTID, only the earlier one in file order is ever returned.
        foreach(var item in Inst.lst)
        {
            if(item.cardClassTID == cardClassTID)
            {
                return item;
            }
        }

        return null;
    }
    #endregion
}
