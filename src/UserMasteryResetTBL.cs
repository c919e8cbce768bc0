/*
 * Loads the mastery reset table, one row per reset type with the currency type and amount it
 * costs. The rows are exposed through a predicate search on the singleton.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserMasteryResetTBLData
{
    public int type;
    public int currencyType;
    /// <summary>
    /// Read as long, so amounts beyond int range parse without overflow.
    /// </summary>
    public long currencyValue;
}

public class UserMasteryResetTBL : Singleton<UserMasteryResetTBL>, ITable
{
    public List<UserMasteryResetTBLData> lst { get; private set; }

    public UserMasteryResetTBL()
    {
        lst = new List<UserMasteryResetTBLData>();
    }

    public string ToString()
    {
        return string.Format("UserMasteryReset({0})", lst.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "UserMasteryReset");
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
            UserMasteryResetTBLData data = new UserMasteryResetTBLData();

            data.type = int.Parse(buff[i++]);
            data.currencyType = int.Parse(buff[i++]);
            data.currencyValue = long.Parse(buff[i++]);

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }

    /// <summary>
    /// Returns the first row matching the predicate in file order. It returns null when the
    /// predicate is null or nothing matches. For example, GetData(d =&gt; d.type == 2) yields the
    /// first row of type 2.
    /// </summary>
    public static UserMasteryResetTBLData GetData(Predicate<UserMasteryResetTBLData> lamda)
    {
        var list = Inst.lst;
        if (null == lamda || null == list)
            return null;

        return list.Find(lamda);
    }
}
