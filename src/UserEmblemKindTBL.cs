/*
 * Holds the emblem kind table as a list of kind-to-string-ID pairs read from the UserEmblemKind
 * file, and answers lookups through static methods on the singleton instance. Initialize fills the
 * list. After Destroy clears it, GetDatas and GetNameDatas return empty results and GetStringTID
 * returns -1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 엠블럼 종류 데이터
/// </summary>
public class UserEmblemKindData
{
    public int kind;
    public int stringTID;
}

public class UserEmblemKindTBL : Singleton<UserEmblemKindTBL>, ITable
{
    /// <summary>
    /// Rows are kept in file order. LoadData appends to this list without clearing it first.
    /// </summary>
    private List<UserEmblemKindData> lstData;

    public UserEmblemKindTBL()
    {
        lstData = new List<UserEmblemKindData>();
    }
    public string ToString()
    {
        return string.Format("UserEmblemKindTBL({0})", lstData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "UserEmblemKind");
    }
    public void Destroy()
    {
        lstData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (false == tableReader.Open(path, file, false)) return false;

        string[] buff;
        while (tableReader.ReadLine(out buff))
        {
            int i = 0;
            UserEmblemKindData data = new UserEmblemKindData();

            data.kind = int.Parse(buff[i++]);
            data.stringTID = int.Parse(buff[i++]);
            lstData.Add(data);
        }

        return true;
    }

    /// <summary>
    /// 데이터 가져오기
    /// </summary>
    /// <returns></returns>
    public static List<UserEmblemKindData> GetDatas()
    {
        // Returns the stored list itself, not a copy, so changes made by the caller show up in
        // later lookups.
        return Singleton<UserEmblemKindTBL>.Inst.lstData;
    }

    /// <summary>
    /// 이름 가져오기
    /// </summary>
    /// <returns></returns>
    public static List<string> GetNameDatas()
    {
        // Builds one display string per row, in the same order as GetDatas, by resolving each
        // stringTID through Manage.Utility.GetString.
        List<string> result = new List<string>();
        for (int i = 0; i < Singleton<UserEmblemKindTBL>.Inst.lstData.Count; i++)
        {
            result.Add(Manage.Utility.GetString(Singleton<UserEmblemKindTBL>.Inst.lstData[i].stringTID));
        }
        return result;
    }

    /// <summary>
    /// id에 맞는 스트링 TID 조회
    /// </summary>
    /// <param name="kind"></param>
    /// <returns></returns>
    public static int GetStringTID(int kind)
    {
        // Returns the stringTID of the first row whose kind matches. For example, kind 7 with rows
        // only for kinds 1 and 2 falls through to -1.
        for (int i = 0; i < Singleton<UserEmblemKindTBL>.Inst.lstData.Count; i++)
        {
            if (Singleton<UserEmblemKindTBL>.Inst.lstData[i].kind == kind)
            {
                return Singleton<UserEmblemKindTBL>.Inst.lstData[i].stringTID;
            }
        }
        return -1;
    }
}
