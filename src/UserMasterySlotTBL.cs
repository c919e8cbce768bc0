/*
 * Loads mastery slot rows, each with a slot number, a type, an unlock user level and a
 * variable-length list of mastery list IDs. The rows are exposed through predicate searches on the
 * singleton.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserMasterySlotData
{
    public int slotNum;
    public int type;
    public int openUserLevel;
    /// <summary>
    /// Holds only the positive IDs from the row's trailing columns, in column order.
    /// </summary>
    public List<int> lstMasteryListTID;
}

public class UserMasterySlotTBL : Singleton<UserMasterySlotTBL>, ITable
{
    public List<UserMasterySlotData> lst { get; private set; }

    public UserMasterySlotTBL()
    {
        lst = new List<UserMasterySlotData>();
    }

    public string ToString()
    {
        return string.Format("UserMasterySlotTBL({0})", lst.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "UserMasterySlot");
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
            UserMasterySlotData data = new UserMasterySlotData();

            data.slotNum = int.Parse(buff[i++]);
            data.type = int.Parse(buff[i++]);
            data.openUserLevel = int.Parse(buff[i++]);

            data.lstMasteryListTID = new List<int>();
            // Every column after the third is read, so rows may differ in length. Zero or negative
            // cells act as blanks and are dropped. For example, 1,2,5,10,0,12 gives slot 1, type
            // 2, level 5 and IDs [10, 12].
            for (int j = i; j < buff.Length; ++j)
            {
                int num = int.Parse(buff[j]);
                if (0 < num)
                {
                    data.lstMasteryListTID.Add(num);
                }
            }

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }

    public static UserMasterySlotData GetData(Predicate<UserMasterySlotData> lamda)
    {
        var list = Inst.lst;
        if (null == lamda || null == list)
            return null;

        return list.Find(lamda);
    }

    /// <summary>
    /// FindAll returns a fresh list, so callers may modify it without touching the table. Null is
    /// returned only for a null predicate.
    /// </summary>
    public static List<UserMasterySlotData> GetList(Predicate<UserMasterySlotData> lamda)
    {
        var list = Inst.lst;
        if (null == lamda || null == list)
            return null;

        return list.FindAll(lamda);
    }
}
