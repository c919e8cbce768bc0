using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 유저 엠블럼 종류 데이터
/// </summary>
public class UserEmblemData : User.IFilter
{
    public int TID;
    public int order;                  
    public int kind;
    public int nameStringTID;
    public int descriptionStringTID;
    public int linkID;
    public int linkType;
    public string rescName;

    /// <summary>
    /// 필터 타입
    /// </summary>
    public int filterType
    {
        get { return kind; }
    }
    /// <summary>
    /// 기본 상태
    /// </summary>
    public bool isDefault
    {
        // TID 0 marks the default emblem and TID 1 the AI emblem, so those ids must stay reserved
        // in the file.
        get { return (TID == 0); }
    }

    public bool isAI
    {
        get { return (TID == 1); }
    }

    /// <summary>
    /// 대기석 전시 여부
    /// </summary>
    public bool isOnDisplay
    {
        // Any positive order means the emblem is shown; zero or a negative order hides it.
        get { return (0 < order ? true : false); }
    }

    /// <summary>
    /// 보상으로 얻는 데이터인가?
    /// </summary>
    public bool isReward
    {
        // A linkID of 0 or below counts as a reward emblem, matching the column note in LoadData.
        get { return (0 < linkID ? false : true); }
    }
}

/// <summary>
/// 유저 엠블럼 종류 데이터
/// </summary>
public class UserEmblemListTBL : Singleton<UserEmblemListTBL>, ITable
{
    private List<UserEmblemData> lstData;   // 전체적인 리스트

    public UserEmblemListTBL()
    {
        lstData = new List<UserEmblemData>();
    }

    public string ToString()
    {
        return string.Format("UserEmblemListTBL({0})", lstData.Count);
    }

    public static int Count
    {
        get { return Inst.lstData.Count; }
    }

    public bool Initialize()
    {
        return LoadData("TBL", "UserEmblemList");
    }
    public void Destroy()
    {
        lstData.Clear();
    }

    /// <summary>
    /// Eight columns are read by position; the last one is kept as raw text for the resource name.
    /// </summary>
    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (false == tableReader.Open(path, file, false)) return false;

        string[] buff;
        while (tableReader.ReadLine(out buff))
        {
            int i = 0;
            UserEmblemData data = new UserEmblemData();

            data.TID = int.Parse(buff[i++]);                            //번호
            data.order = int.Parse(buff[i++]);                          //대기석 위치
            data.kind = int.Parse(buff[i++]);                           //종류
            data.nameStringTID = int.Parse(buff[i++]);                  //이름 스트링
            data.descriptionStringTID = int.Parse(buff[i++]);           //설명
            data.linkID = int.Parse(buff[i++]);                         //연동 ID(0일 경우 보상으로 얻은 데이터)
            data.linkType = int.Parse(buff[i++]);                       //연동 타입(IAP, POP홀 등등)
            data.rescName = buff[i++];                                  //리소스 이름

            lstData.Add(data);
        }
        tableReader.Close();
        return true;
    }

    /// <summary>
    /// 해당 데이터 찾기
    /// </summary>
    /// <param name="TID"></param>
    /// <returns></returns>
    public static UserEmblemData GetData(int TID)
    {
        for(int i = 0; i < Count; i++)
        {
            if (Inst.lstData[i].TID == TID)
                return Inst.lstData[i];
        }
        return null;
    }

    /// <summary>
    /// 데이터 리스트 가져오기
    /// </summary>
    /// <returns></returns>
    public static List<UserEmblemData> GetList()
    {
        return Inst.lstData;
    }

    /// <summary>
    /// 기본 엠블럼 TID 가져오기
    /// </summary>
    /// <returns></returns>
    public static int GetDefaultTID()
    {
        foreach(UserEmblemData data in Inst.lstData)
        {
            if (data.isDefault)
                return data.TID;
        }
        return 0;
    }

    /// <summary>
    /// AI 엠블럼 TID 가져오기
    /// </summary>
    /// <returns></returns>
    public static int GetAITID()
    {
        foreach (UserEmblemData data in Inst.lstData)
        {
            if (data.isAI)
                return data.TID;
        }
        return 1;
    }
}
