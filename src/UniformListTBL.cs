/*
 * Loads the UniformList table into a TID-keyed dictionary of uniform rows. It offers lookup by
 * TID, lookup by a home or away parts TID, and direct access to the dictionary. Each row needs
 * seven columns, with the icon kept as raw text and the last column turned into a flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class UniformListTBL : Singleton<UniformListTBL>, ITable
{
    private Dictionary<int, UniformListData>    dicData = null;

	public UniformListTBL() : base()
	{
		dicData = new Dictionary<int, UniformListData>();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public bool Initialize()
	{
		return LoadData("TBL", "UniformList");
	}

	/// <summary>
	/// 終了
	/// </summary>
	public void Destroy()
	{
        dicData.Clear();
	}

	/// <summary>
	/// データ読み込み
	/// </summary>
	/// <param name="path">path</param>
	/// <param name="file">file name</param>
	/// <returns>true:success</returns>
	private bool LoadData(string path, string file)
	{
		//-----
		TableReader tableReader = new TableReader();

		if (!tableReader.Open(path, file, false))
		{
			return false;
		}

		string[] words;

		while (tableReader.ReadLine(out words))
		{
			UniformListData        data = new UniformListData();

			int index = 0;
			data.TID                = int.Parse(words[index++]);
            data.uniformName        = int.Parse(words[index++]);
            data.descriptionTID     = int.Parse(words[index++]);
            data.homeTID            = int.Parse(words[index++]);
            data.awayTID            = int.Parse(words[index++]);
            data.icon               = words[index++];
            // Only the value 1 sets the flag; 0, 2 or -1 all clear it.
            data.useBackName        = int.Parse(words[index++]) == 1;
            // A repeated TID makes Dictionary.Add throw and stops the load.
            dicData.Add(data.TID, data);
		}

		tableReader.Close();

		return true;
	}

	// ===================================
	public static UniformListData GetData(int TID)
	{
		UniformListData  data = null;

		if( !Inst.dicData.TryGetValue(TID, out data) )
		{				
			Debug.LogErrorFormat("[TBL] {0} : TID({1}) is not exists!", Inst.ToString() , TID);
		}

		return data;
	}

    public static UniformListData GetData_TeamPartsTID(int teamPartsTID)
    {
        // Checks home and away on each row and returns the first match in dictionary enumeration
        // order, or null when no row uses the parts TID. Unlike GetData, no error is logged here.
        foreach (KeyValuePair<int, UniformListData> val in Inst.dicData)
        {
            if (val.Value.homeTID == teamPartsTID || val.Value.awayTID == teamPartsTID)
            {
                return val.Value;
            }
        }
        return null;
    }

    public static Dictionary<int, UniformListData> GetDicData()
    {
        // Returns the live dictionary, so a caller's changes alter later lookups.
        return Inst.dicData;
    }
}
