/*
 * Defines the EXP increase row with its grade levels, and loads the MyClubEXPIncrease table into a
 * list that GetList exposes directly. Rows keep file order, and the returned list is the table's
 * own, so callers share it.
 */
using System.Collections.Generic;

public class MyClubEXPIncreaseData
{
    public enum Grade
    {
        None,
        Base,
        Middle,
        High,
    }

    public int tID;
    public Grade grade;
    public int value;
    public string icon;
}

public class MyClubEXPIncreaseTBL : Singleton<MyClubEXPIncreaseTBL>, ITable
{//  Resource/Resources/TBL/MyClubEXPIncrease.xls     명예의전당, 업적보드 경험치별 값 및 아이콘
    private List<MyClubEXPIncreaseData> lst;

    public MyClubEXPIncreaseTBL()
    {
        lst = new List<MyClubEXPIncreaseData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubEXPIncrease");
    }

    public void Destroy()
    {
        lst.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (tableReader.Open(path, file) == false)
        {
            return false;
        }

        string[] ary;

        while (tableReader.ReadLine(out ary))
        {
            MyClubEXPIncreaseData tblData = new MyClubEXPIncreaseData();

            int index = 0;

            tblData.tID = int.Parse(ary[index++]);
            // The cell is cast straight to Grade: 0 is None, 1 is Base, 2 is Middle and 3 is High.
            // Any other number becomes an unnamed enum value, with no error raised.
            tblData.grade = (MyClubEXPIncreaseData.Grade)int.Parse(ary[index++]);
            tblData.value = int.Parse(ary[index++]);

            lst.Add(tblData);
        }
        tableReader.Close();
        return true;
    }

    #region public 정적 함수
    public static List<MyClubEXPIncreaseData> GetList()
    {
        return Inst.lst;
    }
    #endregion
}
