/*
 * Holds a fixed set of 32 integer settings read from a single row of the MyClubCommonDefine table
 * and indexed by the MyClubCommonDefineData enum. Column i of that row becomes slot i, so the
 * enum's numeric values must match the column order. Slots the row does not cover keep their
 * default of 0.
 */
using UnityEngine;

public class MyClubCommonDefineTBL : Singleton<MyClubCommonDefineTBL>, ITable
{//  Resource/Resources/TBL/MyClubCommonDefine.xls     감독 규칙(설정)
    #region private 변수
    private int[] data;
    #endregion

    #region public 정적 함수

    public MyClubCommonDefineTBL()
    {
        data = new int[32];
    }

    public override string ToString()
    {
        return string.Format("MyClubCommonDefineTBL({0})", data.Length);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubCommonDefine");
    }

    public void Destroy()
    {

    }

    #endregion

    #region private 함수
    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (tableReader.Open(path, file) == false)
            return false;

        string[] ary;

        // 한줄만 사용
        if (tableReader.ReadLine(out ary) == true)
        {
            for (int i = 0; i < ary.Length; ++i)
            {
                // A row wider than 32 columns logs one error per extra column and drops that
                // column; the load still returns true.
                if (AddData(i, int.Parse(ary[i])) == false)
                {
                    Debug.LogErrorFormat("[TBL] {0} : data({1}) add failed!", ToString(), (MyClubCommonDefineData)i);
                }
            }
        }
        tableReader.Close();

        return true;
    }

    private bool AddData(int index, int value)
    {
        if (0 <= index && index < data.Length)
        {
            data[index] = value;
            return true;
        }
        return false;
    }
    #endregion
    #region public 정적 함수
    public static int GetData(MyClubCommonDefineData ruleValue)
    {
        // An enum value of 32 or more logs an error and yields 0 instead of indexing past the end
        // of the array.
        if (Inst.data.Length <= (int)ruleValue)
        {
            Debug.LogErrorFormat("[TBL] {0} : rule({1}) find failed!", Inst.ToString(), ruleValue);
            return 0;
        }

        return Inst.data[(int)ruleValue];
    }
    #endregion
}
