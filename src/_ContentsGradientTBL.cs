/*
 * Loads gradient rows that pair an ID with top and bottom color IDs and returns them by ID; the
 * color IDs are kept as integers and not resolved here.
 */
using System.Collections.Generic;
using UnityEngine;

//=======================================================================================
public class ContentsGradientData
{
    public int TID = 0;
    public int colorTID_Top = 0;
    public int colorTID_Bottom = 0;
}

//=======================================================================================
public class ContentsGradientTBL : Singleton<ContentsGradientTBL>, ITable
{
    //-----------------------------------------------------------------------------------

    private Dictionary<int, ContentsGradientData> dicData;

    public ContentsGradientTBL()
    {
        dicData = new Dictionary<int, ContentsGradientData>();
    }

    //===================================================================================
    public string ToString()
    {
        return string.Format("ContentsGradientTBL({0})", dicData.Count);
    }

    //===================================================================================
    public bool Initialize()
    {
        return LoadData("TBL", "ContentsGradient");
    }

    //===================================================================================
    public void Destroy()
    {
        // Clears the rows, so lookups log misses until Initialize runs again.
        dicData.Clear();
    }

	private bool LoadData(string path, string file)
	{
		TableReader	tr = new TableReader();
		if ( !tr.Open(path, file) )																return false;

		string[]	elements;
		while ( tr.ReadLine(out elements) )
        {
			ContentsGradientData data = new ContentsGradientData();
			int	i = 0;
            // Columns are read in order as ID, top color ID and bottom color ID; int.Parse throws
            // on non-numeric text.
            data.TID                = int.Parse(elements[i++]);
            data.colorTID_Top       = int.Parse(elements[i++]);
            data.colorTID_Bottom    = int.Parse(elements[i++]);

            // A repeated TID makes Dictionary.Add throw, which ends the load.
            dicData.Add(data.TID, data);
		}
		tr.Close();

		return true;
	}

    //===================================================================================
    static public ContentsGradientData GetData(int TID)
    {
        ContentsGradientData data = null;

        // On a miss an error is logged and null is returned, so callers must check the result.
        if (!Singleton<ContentsGradientTBL>.Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL{0} : ContentsGradientData({1}) is not exists!",
                Singleton<ContentsGradientTBL>.Inst.ToString(), TID);
        }
        return data;
    }
}
