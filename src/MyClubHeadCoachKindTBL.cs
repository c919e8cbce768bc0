/*
 * Loads the MyClubHeadCoachKind table into a dictionary keyed by TID, one row per head coach kind
 * with its year, grade, team, preference IDs, string ID and image name. GetData serves lookups by
 * that TID once Initialize has filled the singleton.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClubHeadCoachKindData
{
    public int TID;
    public int year;
    public int grade;
    public int teamTID;
    public string name;
    public int preferID;
    public int dispreferID;
    public int stringID;
    public string image;
}

public class MyClubHeadCoachKindTBL : Singleton<MyClubHeadCoachKindTBL>, ITable
{//  Resource/Resources/TBL/MyClubHeadCoachKind.xls     감독 종류
    #region private 변수
    private Dictionary<int, MyClubHeadCoachKindData> dicData;
    #endregion
    #region public 정적 함수

    public MyClubHeadCoachKindTBL()
    {
        dicData = new Dictionary<int, MyClubHeadCoachKindData>();
    }

    public override string ToString()
    {
        return string.Format("MyClubHeadCoachKindTBL({0})", dicData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubHeadCoachKind");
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
            MyClubHeadCoachKindData data = new MyClubHeadCoachKindData();

            int index = 0;
            data.TID = int.Parse(ary[index++]);
            data.year = int.Parse(ary[index++]);
            data.grade = int.Parse(ary[index++]);
            data.teamTID = int.Parse(ary[index++]);
            // name and image are stored as raw cell text; the other seven columns are parsed as
            // ints in this fixed order.
            data.name = ary[index++];
            data.preferID = int.Parse(ary[index++]);
            data.dispreferID = int.Parse(ary[index++]);
            data.stringID = int.Parse(ary[index++]);
            data.image = ary[index++];

            // Dictionary.Add throws on a repeated TID, which ends the load, so each TID must be
            // unique in the table.
            dicData.Add(data.TID, data);
        }
        tableReader.Close();
        return true;
    }
    #endregion
    #region public 함수
    public static MyClubHeadCoachKindData GetData(int TID)
    {
        MyClubHeadCoachKindData data = null;
        // An unknown TID logs an error and returns null.
        if (Inst.dicData.TryGetValue(TID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : id({1}) is not exists!", Inst.ToString(), TID);
        }
        return data;
    }
    #endregion
}
