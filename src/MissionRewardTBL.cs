/*
 * Loads the MissionReward table into a dictionary keyed by tID and serves rows by that key. Each
 * row also gets an ItemUnitEx built at load time from its item TID and count, so callers can use
 * the reward item without constructing it. Initialize must run before GetData, which reads the
 * singleton's dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionRewardData
{
    public int		tID;		            // TABLE ID
    public int		itemTID;		        // 아이템 TID
    public int      itemCount;              // 아이템 갯수
    public int		expType;		        // 경험치 타입
    public int		expValue;		        // 경험치 값
    /// <summary>
    /// Filled by LoadData from itemTID and itemCount rather than read from a column.
    /// </summary>
    public ItemUnitEx item;                  // [에디터 입력 아님]
}

public class MissionRewardTBL : Singleton<MissionRewardTBL>, ITable
{//  Resource/Resources/TBL/MissionReward.xls     업적보상(업적도전-일일미션-시즌/월별패스 보상)

    #region private 변수
    private Dictionary<int, MissionRewardData> dicData;
    #endregion
    #region public 함수
    public MissionRewardTBL()
    {
        dicData = new Dictionary<int, MissionRewardData>();
    }

    public override string ToString()
    {
        return string.Format("MissionRewardTBL({0})", dicData.Count);
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MissionReward");
    }

    public void Destroy()
    {
        dicData.Clear();
    }
    #endregion

    #region private 함수

    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (tableReader.Open(path, file) == false)
            return false;

        string[] ary;

        while (tableReader.ReadLine(out ary))
        {
            MissionRewardData data = new MissionRewardData();

            // TABLE 로부터 받아오는 정보
            int index = 0;
            data.tID = int.Parse(ary[index++]);
            data.itemTID = int.Parse(ary[index++]);
            data.itemCount = int.Parse(ary[index++]);
            data.expType = int.Parse(ary[index++]);
            data.expValue = int.Parse(ary[index++]);

            data.item = new ItemUnitEx(data.itemTID, data.itemCount);
            // Dictionary.Add throws on a repeated tID, so each tID may appear only once in the
            // table.
            dicData.Add(data.tID, data);
        }
        tableReader.Close();
        return true;
    }

    #endregion

    #region public 정적 함수

    public static MissionRewardData GetData(int tID)
    {
        MissionRewardData data = null;
        // A missing tID logs an error and returns null rather than throwing.
        if (Inst.dicData.TryGetValue(tID, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : id({1}) is not exists!", Inst.ToString(), tID);
        }
        return data;
    }

    #endregion
}
