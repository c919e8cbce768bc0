/*
 * Loads a fixed set of eleven integer settings, one per row, and returns them by the integer value
 * of a UserSettingDefineData member.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class UserSettingDefineTBL : Singleton<UserSettingDefineTBL>, ITable
{
    /// <summary>
    /// Indexed by the enum's integer value, so row order in the file decides which setting each
    /// value belongs to.
    /// </summary>
    List<int> data;

    public UserSettingDefineTBL()
    {
        data = new List<int>();
    }
    public string ToString()
    {
        return string.Format("UserSettingDefineTBL({0})", data.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "UserSettingDefine");
    }
    public void Destroy()
    {
        data.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (false == tableReader.Open(path, file, false)) return false;

        string[] buff;
        while (tableReader.ReadLine(out buff))
        {
            // Only the first column of each row is read. Any further columns are ignored.
            data.Add(int.Parse(buff[0]));
        }
        tableReader.Close();

        // Any count other than eleven empties the list and reports failure. After that, GetData
        // logs an error and returns 0 for every type.
        if (11 != data.Count)
        {
            data.Clear();
            return false;
        }
        return true;
    }

    public static int GetData(UserSettingDefineData type)
    {
        // Guards indices past the end, such as a value of 11 or more. The 0 returned here cannot
        // be told apart from a stored 0.
        if (Inst.data.Count <= (int)type)
        {
            Debug.LogErrorFormat("[TBL] {0} : rule({1}) find failed!", Inst.ToString(), type);
            return 0;
        }

        return Inst.data[(int)type];
    }
}
