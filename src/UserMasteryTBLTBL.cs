/*
 * Loads the mastery list table, one row per mastery with its type, name string ID and highest
 * level. The rows are served through predicate searches on the singleton instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserMasteryListData
{
    public int TID;
    public int type;
    public int nameStringID;
    /// <summary>
    /// Read from the fourth column. Nothing in this class clamps levels against it.
    /// </summary>
    public int maxLevel;
}

public class UserMasteryListTBL : Singleton<UserMasteryListTBL>, ITable
{
    public List<UserMasteryListData> lst { get; private set; }

    public UserMasteryListTBL()
    {
        lst = new List<UserMasteryListData>();
    }

    public string ToString()
    {
        return string.Format("UserMasteryListTBL({0})", lst.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "UserMasteryList");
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
            UserMasteryListData data = new UserMasteryListData();

            // Columns are read by position: TID, type, name string ID, max level. A non-numeric
            // cell throws FormatException and stops the whole load.
            data.TID = int.Parse(buff[i++]);
            data.type = int.Parse(buff[i++]);
            data.nameStringID = int.Parse(buff[i++]);
            data.maxLevel = int.Parse(buff[i++]);

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }

    public static UserMasteryListData GetData(Predicate<UserMasteryListData> lamda)
    {
        var list = Inst.lst;
        if (null == lamda || null == list)
            return null;

        return list.Find(lamda);
    }

    /// <summary>
    /// Returns a new list of all matches in file order. An empty list means no match, and null
    /// means a null predicate.
    /// </summary>
    public static List<UserMasteryListData> GetList(Predicate<UserMasteryListData> lamda)
    {
        var list = Inst.lst;
        if (null == lamda || null == list)
            return null;

        return list.FindAll(lamda);
    }
}
