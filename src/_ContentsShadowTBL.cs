/*
 * Loads shadow rows of ID, color ID and an integer x/y distance into a dictionary keyed by ID.
 * Entries are returned by ID, and a missing one logs an error and returns null.
 */
using System.Collections.Generic;
using UnityEngine;

//=======================================================================================
public class ContentsShadowData
{
    public int TID;             // 1000001
    public int colorTID;        // 4001
    public Vector2Int distance; // 1000 1000   // HSize  und vSize
}

//=======================================================================================
public class ContentsShadowTBL : Singleton<ContentsShadowTBL>, ITable
{
    //-----------------------------------------------------------------------------------

    private Dictionary<int, ContentsShadowData> dicData;

    public ContentsShadowTBL()
    {
        dicData = new Dictionary<int, ContentsShadowData>();
    }

    //===================================================================================
    public string ToString()
    {
        return string.Format("ContentsShadowTBL({0})",
            dicData.Count);
    }

	//===================================================================================
	public bool Initialize()
	{
        return LoadData("TBL", "ContentsShadow");
	}

	//===================================================================================
	public void Destroy()
	{
        dicData.Clear();
	}

	private bool LoadData(string path, string file)
	{
		TableReader	tr = new TableReader();
		if ( !tr.Open(path, file) )																return false;

		string[]	elements;
		while ( tr.ReadLine(out elements) )
		{
			ContentsShadowData data	= new ContentsShadowData();
			int	i = 0;
            // Four integer columns are read in order as ID, color ID, x and y; int.Parse throws on
            // anything else.
            data.TID 			= int.Parse(elements[i++]);
            data.colorTID       = int.Parse(elements[i++]);
            // This works because distance is a field, so writing .x changes the stored Vector2Int,
            // whereas a property would only hand out a copy.
            data.distance.x     = int.Parse(elements[i++]);
            data.distance.y     = int.Parse(elements[i++]);

            // Duplicate TIDs make Dictionary.Add throw, so each ID must appear once.
            dicData.Add(data.TID, data);
		}
		tr.Close();

		return true;
	}

    //===================================================================================
    static public ContentsShadowData GetData(int TID)
    {
        ContentsShadowData data = null;

        // A null result means the TID was not loaded.
        if (!Singleton<ContentsShadowTBL>.Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL{0} : ContentsShadowData({1}) is not exists!",
                Singleton<ContentsShadowTBL>.Inst.ToString(), TID);
        }
        return data;
    }
}
