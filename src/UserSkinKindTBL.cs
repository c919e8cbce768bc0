/*
 * Keeps the skin kind table as a list of kind and string ID pairs read from the UserSkinKind file.
 * It offers static lookups for the rows, their display names and the string ID of a given kind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 스킨 데이터
/// </summary>
public class UserSkinKindData
{
    public int kind;
    public int stringTID;
}

public class UserSkinKindTBL : Singleton<UserSkinKindTBL>, ITable
{
    /// <summary>
    /// Rows are kept in file order. LoadData appends without clearing, and Destroy empties the
    /// list.
    /// </summary>
    private List<UserSkinKindData> lstData;        // 스킨 종류

    public UserSkinKindTBL()
    {
        lstData = new List<UserSkinKindData>();
    }
    public string ToString()
    {
        return string.Format("UserSkinKindTBL({0})", lstData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "UserSkinKind");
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
            UserSkinKindData data = new UserSkinKindData();

            data.kind = int.Parse(buff[i++]);
            data.stringTID = int.Parse(buff[i++]);
            lstData.Add(data);
        }
        tableReader.Close();

        return true;
    }

    /// <summary>
    /// 데이터 가져오기
    /// </summary>
    /// <returns></returns>
    public static List<UserSkinKindData> GetDatas()
    {
        // Returns the stored list itself, so edits made by the caller change the table.
        return Inst.lstData;
    }

    /// <summary>
    /// 이름 가져오기
    /// </summary>
    /// <returns></returns>
    public static List<string> GetNameDatas()
    {
        // Produces one name per row, in list order, resolved through Manage.Utility.GetString from
        // each stringTID.
        List<string> result = new List<string>();
        for (int i = 0; i < Inst.lstData.Count; i++)
        {
            result.Add(Manage.Utility.GetString(Inst.lstData[i].stringTID));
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
        // The first row with a matching kind wins. For example, with rows for kinds 0 and 1, kind
        // 5 falls through to -1.
        for (int i = 0; i < Inst.lstData.Count; i++)
        {
            if (Inst.lstData[i].kind == kind)
            {
                return Inst.lstData[i].stringTID;
            }
        }
        return -1;
    }
}
