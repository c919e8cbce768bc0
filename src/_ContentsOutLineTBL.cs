/*
 * Loads outline rows of ID, color ID and a two-component integer distance into a dictionary and
 * returns them by ID, logging an error and returning null on a miss.
 */
using System.Collections.Generic;
using UnityEngine;

//=======================================================================================
public class ContentsOutLineData
{
    public int TID;             // 1000001
    public int colorTID;        // 4001
    public Vector2Int distance ;// 1000 1000   // HSize  und vSize
}

//=======================================================================================
public class ContentsOutLineTBL : Singleton<ContentsOutLineTBL>, ITable
{
    //-----------------------------------------------------------------------------------

    private Dictionary<int, ContentsOutLineData> dicData;

    public ContentsOutLineTBL()
    {
        dicData = new Dictionary<int, ContentsOutLineData>();
    }

    //===================================================================================
    public string ToString()
    {
        return string.Format("ContentsOutLineTBL({0})",
            dicData.Count);
    }

    //===================================================================================
    public bool Initialize()
    {
        return LoadData("TBL", "ContentsOutLine");
    }

    //===================================================================================
    public void Destroy()
    {
        dicData.Clear();
    }

    private bool LoadData(string path, string file)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file))                                                               return false;

        string[] elements;
        while (tr.ReadLine(out elements))
        {
            ContentsOutLineData data = new ContentsOutLineData();
            int i = 0;
            // Columns are read in order as ID, color ID, x and y, and each must parse as an int.
            data.TID = int.Parse(elements[i++]);
            data.colorTID = int.Parse(elements[i++]);
            // distance.x can be set in place only because distance is a field; as a property, the
            // struct copy would be changed instead and the compiler rejects the assignment.
            data.distance.x = int.Parse(elements[i++]);
            data.distance.y = int.Parse(elements[i++]);

            // A repeated TID throws from Dictionary.Add and ends the load.
            dicData.Add(data.TID, data);
        }
        tr.Close();

        return true;
    }

    //===================================================================================
    static public ContentsOutLineData GetData(int TID)
    {
        ContentsOutLineData data = null;

        // Callers must null-check, since a missing TID returns null after the error log.
        if (!Singleton<ContentsOutLineTBL>.Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL{0} : ContentsOutLineData({1}) is not exists!",
                Singleton<ContentsOutLineTBL>.Inst.ToString(), TID);
        }
        return data;
    }
}
