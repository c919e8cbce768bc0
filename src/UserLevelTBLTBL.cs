/*
 * Reads the user level table, turns each row's required experience into a running total, and maps
 * a player's total experience to a level row. LoadData keeps rows in file order and tracks the
 * highest level seen. GetLevel and GetData search those running totals and fall back to the
 * highest-level row through GetDataByLevel.
 */
using System.Collections.Generic;

public class UserLevelData
{
    public int level;       //레벨	
    public long exp;        //필요경험치	
    /// <summary>
    /// Sum of exp over this row and all earlier rows, summed in file order. GetData compares a
    /// player's total experience against this value.
    /// </summary>
    public long accExp;     //누적경험치
    public int giftItemID;  //선물아이템ID	
    public int giftItemValue;   //선물아이템갯수	
    public int getMCPoint;  //획득(MC) 포인트
    public int getLMPoint;  //획득 LM포인트
    public int getPMPoint;  //획득 PM포인트
}

/// <summary>
/// 유저 레벨 TBL
/// </summary>
public class UserLevelTBL : Singleton<UserLevelTBL>, ITable
{
    private List<UserLevelData> lst;    //데이타 리스트
    /// <summary>
    /// Starts at 0 and ends as the largest level read. It stays 0 if the table is empty.
    /// </summary>
    private int mMaxLevel;
    public int maxLevel
    {
        get { return mMaxLevel; }
    }

    public UserLevelTBL()
    {
        lst = new List<UserLevelData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "UserLevel");
    }

    public void Destroy() { lst.Clear(); }

    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (false == tableReader.Open(path, file, false)) return false;

        long accExp = 0;
        string[] buff;
        while (tableReader.ReadLine(out buff))
        {
            UserLevelData data = new UserLevelData();
            int i = 0;

            data.level = int.Parse(buff[i++]);
            data.exp = long.Parse(buff[i++]);
            // Assignment expression: adds this row's exp to the running total and stores the new
            // total. For example, exp 100 then 200 gives accExp 100 then 300.
            data.accExp = accExp += data.exp;
            data.giftItemID = int.Parse(buff[i++]);
            data.giftItemValue = int.Parse(buff[i++]);
            data.getMCPoint = int.Parse(buff[i++]);
            data.getLMPoint = int.Parse(buff[i++]);
            data.getPMPoint = int.Parse(buff[i++]);

            if (mMaxLevel <= data.level)
                mMaxLevel = data.level;

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }

    /// <summary>
    /// 누적 경험치로 유저 레벨을 구한다
    /// </summary>
    /// <param name="exp"></param>
    /// <returns></returns>
    public static int GetLevel(long exp)
    {
        // If no row is found, the level stays 1 before the cap below. On an empty table maxLevel
        // is 0, so the final result is 0.
        int level = 1;
        UserLevelData data = GetData(exp);
        if (null != data)
            level = data.level;

        return UnityEngine.Mathf.Min(level, Inst.maxLevel);
    }

    /// <summary>
    /// 누적경험치로 상세 레벨 정보를 조회
    /// </summary>
    /// <param name="exp">누적 경험치</param>
    /// <returns></returns>
    public static UserLevelData GetData(long exp)
    {
        //누적 경험치 값에 해당하는 레벨을 찾는다
        foreach(UserLevelData data in Inst.lst)
        {
            // The comparison is strictly less than. With accExp values 100 and 300, exp 99 gives
            // the first row, exp 100 gives the second, and exp 300 or more falls past the loop to
            // the max-level row.
            if(exp < data.accExp)
            {
                return data;
            }
        }
        return GetDataByLevel(Inst.maxLevel);
    }

    public static UserLevelData GetDataByLevel(int level)
    {
        foreach(UserLevelData data in Inst.lst)
        {
            if(level == data.level)
            {
                return data;
            }
        }
        return null;
    }
}
