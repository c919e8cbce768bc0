/*
 * Loads the team skill slot table into a singleton list and answers lookups from it. Each row
 * holds a TID, slot index, open level and three attribute columns. TeamSkill uses the row count to
 * create its slots, and each slot fetches its own row by TID.
 */
using System.Collections.Generic;

/// <summary>
/// 팀프리셋 스킬 슬롯 데이터
/// </summary>
public class MyClubSkillSlotData
{
    public int TID;
    public int slotIdx;
    public int openLevel;
    public int[] attributes; //3개

    public MyClubSkillSlotData()
    {
        // The array length of three sets how many attribute columns the loader reads per row.
        attributes = new int[3];
        for (int i = 0; i < attributes.Length; i++)
            attributes[i] = 0;
    }
}

public class MyClubSkillSlotTBL : Singleton<MyClubSkillSlotTBL>, ITable
{
    private List<MyClubSkillSlotData> lst;

    public MyClubSkillSlotTBL()
    {
        lst = new List<MyClubSkillSlotData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubTeamSkillSlot");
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
            MyClubSkillSlotData data = new MyClubSkillSlotData();

            int nIndex = 0;
            data.TID = int.Parse(buf[nIndex++]);
            data.slotIdx = int.Parse(buf[nIndex++]);
            data.openLevel = int.Parse(buf[nIndex++]);

            for (int i = 0; i < data.attributes.Length; i++)
            {
                data.attributes[i] = int.Parse(buf[nIndex++]);
            }

            lst.Add(data);
        }

        reader.Close();

        return true;
    }

    public static MyClubSkillSlotData GetData(int TID)
    {
        // Linear search; the first row with the TID wins, and null means no row matched.
        foreach (MyClubSkillSlotData data in Singleton<MyClubSkillSlotTBL>.Inst.lst)
        {
            if (data.TID == TID)
                return data;
        }
        return null;
    }

    public static List<MyClubSkillSlotData> GetList()
    {
        // Returns the loaded list itself, so callers see and can change the table's contents.
        return Singleton<MyClubSkillSlotTBL>.Inst.lst;
    }

    public static int GetListCount()
    {
        return Singleton<MyClubSkillSlotTBL>.Inst.lst.Count;
    }
}
