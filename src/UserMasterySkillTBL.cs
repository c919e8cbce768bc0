/*
 * Loads mastery skill rows, each one level of a mastery identified by listTID, and offers
 * predicate searches over them through the singleton. UserMasterySkillCustomKey carries the same
 * listTID and level pair that IsEqual compares. A lookup for one skill level can therefore be
 * written as GetData(d => d.IsEqual(key.listTID, key.level)).
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UserMasterySkillCustomKey
{
    public int listTID;
    public int level;

    public UserMasterySkillCustomKey()
    {
    }

    public UserMasterySkillCustomKey(int TID, int level)
    {
        this.listTID = TID;
        this.level = level;
    }
}

public class UserMasterySkillData
{
    public int TID;
    public int listTID;
    public int level;
    public int effectType;
    public int requiredUserLevel;
    public int requiredPoint;
    public int effectDescStringID;
    public string iconResource;
    public int effectValue;
    
    /// <summary>
    /// Scales the stored integer down by one million and truncates toward zero. For example,
    /// 2,500,000 gives 2, and any value from 0 up to 999,999 gives 0.
    /// </summary>
    public int effectValuePercentage { get { return (int)(this.effectValue * 0.000001); }  } // 백분률
    /// <summary>
    /// Matches on listTID and level only. The row's own TID field is not compared, even though the
    /// first parameter is named TID.
    /// </summary>
    public bool IsEqual(int TID, int level)
    {
        return (this.listTID == TID && this.level == level);
    }
}

public class UserMasterySkillTBL : Singleton<UserMasterySkillTBL>, ITable
{
    public List<UserMasterySkillData> lst { get; private set; }

    public UserMasterySkillTBL()
    {
        lst = new List<UserMasterySkillData>();
    }

    public string ToString()
    {
        return string.Format("UserMasterySkillTBL({0})", lst.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "UserMasterySkill");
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
            UserMasterySkillData data = new UserMasterySkillData();

            // Six columns are read in order: TID, listTID, level, requiredPoint,
            // effectDescStringID, effectValue. A non-numeric cell throws FormatException and stops
            // the load.
            data.TID = int.Parse(buff[i++]);
            data.listTID = int.Parse(buff[i++]);
            data.level = int.Parse(buff[i++]);
            data.requiredPoint = int.Parse(buff[i++]);
            data.effectDescStringID = int.Parse(buff[i++]);
            data.effectValue = int.Parse(buff[i++]);

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }

    public static UserMasterySkillData GetData(Predicate<UserMasterySkillData> lamda)
    {
        var list = Inst.lst;
        if (null == lamda || null == list)
            return null;

        return list.Find(lamda);
    }

    /// <summary>
    /// Returns every match in file order as a new list. An empty list means no row matched, while
    /// null means the predicate was null.
    /// </summary>
    public static List<UserMasterySkillData> GetList(Predicate<UserMasterySkillData> lamda)
    {
        var list = Inst.lst;
        if (null == lamda || null == list)
            return null;

        return list.FindAll(lamda);
    }
}
