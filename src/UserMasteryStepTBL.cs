/*
 * Loads mastery step rows with a fixed layout: slot number, type, then three mastery list ID
 * columns and three required skill ID columns. Predicate searches on the singleton return single
 * rows or filtered lists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserMasteryStepData
{
    public int slotNum;
    public int type;
    public int openUserLevel;
    public List<int> lstMasteryListTID;
    public List<int> lstRequiredMasterySkillTID;
}

public class UserMasteryStepTBL : Singleton<UserMasteryStepTBL>, ITable
{
    public List<UserMasteryStepData> lst { get; private set; }

    public UserMasteryStepTBL()
    {
        lst = new List<UserMasteryStepData>();
    }

    public string ToString()
    {
        return string.Format("UserMasterySlotTBL({0})", lst.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "UserMasteryStep");
    }

    public void Destroy()
    {
        lst.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (false == tableReader.Open(path, file, false))
            return false;

        string[] buff;
        while (tableReader.ReadLine(out buff))
        {
            int i = 0;
            UserMasteryStepData data = new UserMasteryStepData();

            data.slotNum = int.Parse(buff[i++]);
            data.type = int.Parse(buff[i++]);

            data.lstMasteryListTID = new List<int>();
            // Reads exactly columns 2 to 4. Non-positive cells are treated as blanks and skipped,
            // so the list holds zero to three IDs.
            for (int j = i; j < (i + 3); ++j)
            {
                int num = int.Parse(buff[j]);
                if (0 < num)
                {
                    data.lstMasteryListTID.Add(num);
                }
            }

            // Moves past the three ID columns so the second block starts at column 5. A row with
            // fewer than eight columns throws IndexOutOfRangeException in these loops.
            i += 3;
            data.lstRequiredMasterySkillTID = new List<int>();
            // Applies the same blank-skipping rule to columns 5 to 7. For example, cells 0,40,0
            // leave a single required skill ID, 40.
            for (int j = i; j < (i + 3); ++j)
            {
                int num = int.Parse(buff[j]);
                if (0 < num)
                {
                    data.lstRequiredMasterySkillTID.Add(num);
                }
            }
            i += 3;

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }

    /// <summary>
    /// Returns the first match in file order, or null for a null predicate or when nothing matches.
    /// </summary>
    public static UserMasteryStepData GetData(Predicate<UserMasteryStepData> lamda)
    {
        var list = Inst.lst;
        if (null == lamda || null == list)
            return null;

        return list.Find(lamda);
    }

    /// <summary>
    /// Returns all matches as a new list in file order. Null comes back only for a null predicate.
    /// </summary>
    public static List<UserMasteryStepData> GetList(Predicate<UserMasteryStepData> lamda)
    {
        var list = Inst.lst;
        if (null == lamda || null == list)
            return null;

        return list.FindAll(lamda);
    }
}
