/*
 * Loads the MyClubInventory table into a dictionary keyed by inventory type rather than by the TID
 * column, and serves rows by that type. Each row gives the starting slot count, extension
 * settings, a maximum count and the cost of extending, with the money type cast from its numeric
 * cell.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyClubInventoryData
{
    public int      TID;
    public int      invenType;			                
    public int      initCount;			                
    public int      extensionChance;	            
    public int      extensionCount;		            
    public int      maxCount;			                
    public MoneyType moneyType;                  
    public long     moneyValue;			            
}

public class MyClubInventoryTBL : Singleton<MyClubInventoryTBL>, ITable
{//  Resource/Resources/TBL/MyClubInventory.xls     감독 인벤 설정
    #region private 변수
    private Dictionary<int, MyClubInventoryData> dicData;
    #endregion

    #region public 정적 함수

    public MyClubInventoryTBL()
    {
        dicData = new Dictionary<int, MyClubInventoryData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubInventory");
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
            MyClubInventoryData data = new MyClubInventoryData();

            int index = 0;
            data.TID = int.Parse(ary[index++]);
            data.invenType = int.Parse(ary[index++]);
            data.initCount = int.Parse(ary[index++]);
            data.extensionChance = int.Parse(ary[index++]);
            data.extensionCount = int.Parse(ary[index++]);
            data.maxCount = int.Parse(ary[index++]);
            data.moneyType = (MoneyType)int.Parse(ary[index++]);
            // moneyValue is parsed as a long, so it may exceed the int range.
            data.moneyValue = long.Parse(ary[index++]);

            // Keyed by invenType, so two rows of the same type make Dictionary.Add throw even when
            // their TIDs differ. The TID column is stored but is not used as a key.
            dicData.Add(data.invenType, data);
        }
        tableReader.Close();
        return true;
    }
    #endregion
    #region public 함수
    public static MyClubInventoryData GetData(int slotType)
    {
        // A zero or negative type returns null without logging; an unknown positive type logs an
        // error and returns null.
        if (slotType <= 0)
            return null;

        MyClubInventoryData data = null;
        if (Inst.dicData.TryGetValue(slotType, out data) == false)
        {
            Debug.LogErrorFormat("[TBL] {0} : Slot Type({1}) is not exists!", Inst.ToString(), slotType);
        }
        return data;
    }
    #endregion
}
