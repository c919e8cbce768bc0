/*
 * Loads the MyClubInjuryRecoveryProb table, where each row gives, for an attempt count, the money
 * type and amount and a cure percentage, and finds the row for a count. GetData scans in file
 * order and returns the first row with that count, or null when the count has no row.
 */
using System.Collections.Generic;

public class MyClubInjuryRecoveryProbData
{
    public int count;                       
    public int moneyType;           
    public int moneyValue;          
    public int curePercent;         
}

public class MyClubInjuryRecoveryProbTBL : Singleton<MyClubInjuryRecoveryProbTBL>, ITable
{//  Resource/Resources/TBL/MyClubInjuryRecoveryProb.xls     부상 회복 확률 정보(유료 회복)
    private List<MyClubInjuryRecoveryProbData> lst;

    public MyClubInjuryRecoveryProbTBL()
    {
        lst = new List<MyClubInjuryRecoveryProbData>();
    }

    public bool Initialize()
    {
        return LoadData("TBL", "MyClubInjuryRecoveryProb");
    }

    public void Destroy()
    {
        lst.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tableReader = new TableReader();
        if (tableReader.Open(path, file) == false)
            return false;

        string[] ary;

        while (tableReader.ReadLine(out ary))
        {
            MyClubInjuryRecoveryProbData data = new MyClubInjuryRecoveryProbData();

            int index = 0;
            // Columns in order: count, moneyType, moneyValue, curePercent.
            data.count = int.Parse(ary[index++]);
            data.moneyType = int.Parse(ary[index++]);
            data.moneyValue = int.Parse(ary[index++]);
            data.curePercent = int.Parse(ary[index++]);

            lst.Add(data);
        }
        tableReader.Close();
        return true;
    }

    public static MyClubInjuryRecoveryProbData GetData(int count)
    {
        foreach (var item in Inst.lst)
        {
            if (item.count.Equals(count))
            {
                return item;
            }
        }

        return null;
    }
}
