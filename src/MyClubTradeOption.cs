/*
 * Loads the MyClubTradeOption table into a dictionary keyed by TID and serves lookups through the
 * singleton instance. Each table line becomes one MyClubTradeOptionData record. Initialize must
 * run before GetData, because GetData reads the singleton's dictionary; Destroy empties it again.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyClubTradeOptionData
{
    public int TID;

    public int nameStringTID;

    public string name;

    public string engNameResc;

    public bool isActive;

    public MoneyType moneyType;

    public long moneyValue;
}

public class MyClubTradeOptionTBL : Singleton<MyClubTradeOptionTBL>, ITable
{
    private Dictionary<int, MyClubTradeOptionData> dicData;

    public int count
    {
        get
        {
            return (dicData == null) ? 0 : dicData.Count;
        }
    }

    public MyClubTradeOptionTBL()
    {
        dicData = new Dictionary<int, MyClubTradeOptionData>();
    }

    public override string ToString()
    {
        return $"MyClubTradeOption({dicData.Count})";
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubTradeOption");
    }

    public void Destroy()
    {
        dicData.Clear();
    }

    /// <summary>
    /// Returns false only when the file can't be opened. A short row or an unparsable field throws,
    /// and a repeated TID makes Dictionary.Add throw, so TIDs in the table must be unique.
    /// </summary>
    private bool LoadData(string path, string file)
    {
        TableReader val = new TableReader();
        if (!val.Open(path, file, false))
        {
            return false;
        }
        while (val.ReadLine(out string[] datas))
        {
            // Columns are read strictly in this order: TID, name, active flag, money type, money
            // value, name string TID, English name resource.
            int index = 0;
            MyClubTradeOptionData data = new MyClubTradeOptionData();
            data.TID = int.Parse(datas[index++]);
            data.name = datas[index++];
            byte res = byte.Parse(datas[index++]);
            // Only the byte value 1 marks an option active; 0 or any other value gives false.
            data.isActive = (res == 1);
            data.moneyType = (MoneyType)int.Parse(datas[index++]);
            data.moneyValue = long.Parse(datas[index++]);
            data.nameStringTID = int.Parse(datas[index++]);
            string engNameResc = (data.engNameResc = datas[index++]);
            dicData.Add(data.TID, data);
            
        }
        val.Close();
        return true;
    }

    public static MyClubTradeOptionData GetData(int TID)
    {
        // A TID of zero or less returns null without logging. An unknown positive TID logs an
        // error and also returns null, so callers must handle null in both cases.
        if (TID <= 0)
        {
            return null;
        }
        MyClubTradeOptionData data = null;
        if (!Singleton<MyClubTradeOptionTBL>.Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : Option TID({1}) is not exists!", new object[2]
            {
                Singleton<MyClubTradeOptionTBL>.Inst.ToString(),
                TID
            });
        }
        return data;
    }
}
