//=======================================================================================
// StringPlayerTBL class 
//=======================================================================================
public class StringPlayerTBL : Singleton<StringPlayerTBL>, ITable
{
    /// <summary>
    /// Misses are not logged because logView defaults to false.
    /// </summary>
    StringList lstString = new StringList("StringPlayerTBL");

	//-----------------------------------------------------------------------------------
	public string ToString()
	{
        return lstString.ToString();
	}

	//-----------------------------------------------------------------------------------
	public bool Initialize()
	{
        // Reads the StringPlayer table from TBL with res set to false, and returns false if the
        // file can't be opened.
        return lstString.Load("TBL", "StringPlayer", false);
	}

	//-----------------------------------------------------------------------------------
	public void Destroy()
    {
        // Empties the dictionary, so Initialize must run again before lookups find anything.
        lstString.Clear();
	}

    //=======================================================================================
    static public StringData GetData(int stringID)
    {
        // Returns null for an unknown ID without logging.
        return Singleton<StringPlayerTBL>.Inst.lstString.GetData(stringID);
    }

    //=======================================================================================
    static public string GetString(int stringID, int contryType = (int)GameSetting.LANGUAGE.KOR)
    {
        // Returns an empty string for an unknown ID.
        return Singleton<StringPlayerTBL>.Inst.lstString.GetString(stringID, contryType);
    }
}
