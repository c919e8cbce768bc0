/*
 * Loads the team skill list table into a singleton list, reading each row's first four columns as
 * TID, name string ID, open level and max level, in that order. Initialize reads the table from
 * the TBL path and Destroy empties the list.
 */
using System.Collections.Generic;

/// <summary>
/// 팀프리셋 속성 스킬 레벨업 레벨 설정 테이블
/// </summary>
public class MyClubSkillListData
{
    public int TID;
    public int nameStringID;
    public int openLevel;
    public int maxLevel;
}

public class MyClubSkillListTBL : Singleton<MyClubSkillListTBL>, ITable
{
    private List<MyClubSkillListData> lst;

    public MyClubSkillListTBL()
    {
        lst = new List<MyClubSkillListData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubTeamSkillList");
    }

    public void Destroy()
    {
        lst.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader reader = new TableReader();
        if (false == reader.Open(path, file, false))
            return false;

        string[] buf;
        // Columns are parsed by position with int.Parse, so a missing or non-numeric column throws
        // instead of skipping the row.
        while (true == reader.ReadLine(out buf))
        {
            MyClubSkillListData data = new MyClubSkillListData();

            int nIndex = 0;
            data.TID = int.Parse(buf[nIndex++]);
            data.nameStringID = int.Parse(buf[nIndex++]);
            data.openLevel = int.Parse(buf[nIndex++]);
            data.maxLevel = int.Parse(buf[nIndex++]);

            lst.Add(data);
        }

        reader.Close();

        return true;
    }
}
