/*
 * Loads the MyClubHeadCoachGrade table into a list and maps a grade row's tID to its name string
 * ID. The grade column is kept as text, while the other three columns are parsed as ints in file
 * column order.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyClubHeadCoachGradeData
{
    public int tID;			                     			
    public string grade;		                		
    public int nameTID;		                     			
    public int getPercent;  
}

public class MyClubHeadCoachGradeTBL : Singleton<MyClubHeadCoachGradeTBL>, ITable
{//  Resource/Resources/TBL/MyClubHeadCoachGrade.xls     감독 등급 - 명성도 처리에 필요한 정보
    #region private 변수
    private List<MyClubHeadCoachGradeData> lst;
    #endregion

    #region public 정적 함수
    public MyClubHeadCoachGradeTBL()
    {
        lst = new List<MyClubHeadCoachGradeData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubHeadCoachGrade");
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
            MyClubHeadCoachGradeData data = new MyClubHeadCoachGradeData();

            int index = 0;
            data.tID = int.Parse(ary[index++]);
            data.grade = ary[index++];
            data.nameTID = int.Parse(ary[index++]);
            data.getPercent = int.Parse(ary[index++]);

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }
    #endregion
    #region public 함수
    public static int GetGradeNameID(int TID)
    {
        // Linear scan in file order, so the first row with this tID wins. An unknown tID returns 0
        // with no error logged, so callers cannot tell it apart from a row whose nameTID is 0.
        for (int i = 0; i < Inst.lst.Count; i++)
        {
            if(Inst.lst[i].tID == TID)
            {
                return Inst.lst[i].nameTID;
            }
        }

        return 0;
    }
    #endregion
}
