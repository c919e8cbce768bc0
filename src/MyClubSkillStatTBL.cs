/*
 * Loads the team skill stat table, where each row is a tID followed by 21 stat columns stored as
 * one StatUnit. TeamSkillInfo reads it through GetAddStat using its row's addStatTID.
 */
using System.Collections.Generic;

public class MyClubSkillStatData
{
    public int tID;
    public StatUnit addStat;

    public MyClubSkillStatData()
    {
        // Starts from a built StatUnit so the loader can fill it stat by stat through Set.
        addStat = StatUnit.Build();
    }
}

public class MyClubSkillStatTBL : Singleton<MyClubSkillStatTBL>, ITable
{
    private List<MyClubSkillStatData> lst;

    public MyClubSkillStatTBL()
    {
        lst = new List<MyClubSkillStatData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubTeamSkillStat");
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
        while (true == reader.ReadLine(out buf))
        {
            MyClubSkillStatData data = new MyClubSkillStatData();

            int nIndex = 0;
            data.tID = int.Parse(buf[nIndex++]);

            //21개 스탯됨
            for(int i = 0; i < 21; i++)
            {
                // Column i after the tID goes to PlayerDetailStat value i, so the column order
                // must follow that enum from 0 to 20.
                int addStat = int.Parse(buf[nIndex++]);
                data.addStat.Set((PlayerDetailStat)i, addStat);
            }

            lst.Add(data);
        }

        reader.Close();

        return true;
    }

    public static MyClubSkillStatData GetData(int tID)
    {
        foreach (MyClubSkillStatData data in Singleton<MyClubSkillStatTBL>.Inst.lst)
        {
            if (data.tID == tID)
                return data;
        }

        return null;
    }

    /// <summary>
    /// Same lookup as GetData but returns only the stat set; when no row has the tID it returns
    /// null, which TeamSkillInfo.addStat passes on.
    /// </summary>
    public static StatUnit GetAddStat(int tID)
    {
        foreach(MyClubSkillStatData data in Singleton<MyClubSkillStatTBL>.Inst.lst)
        {
            if(data.tID == tID)
            {
                return data.addStat;
            }
        }

        return null;
    }
}
