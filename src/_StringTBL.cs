/*
 * StringData keeps one string per language in a five-slot array, and StringTBL loads two tables
 * into one shared StringList for lookups by ID.
 */
using System;

//=======================================================================================
// StringData class 
//=======================================================================================
public partial class StringData
{
    public int stringID;
    /// <summary>
    /// Indexed by the LANGUAGE value; a slot that no row filled stays null, and an index outside 0
    /// to 4 throws.
    /// </summary>
    public string[] szString = new string[5];

    public string GetString(int conuntryType = (int)GameSetting.LANGUAGE.KOR)
    {
        return szString[conuntryType];
    }
}

//=======================================================================================
// StringTBL class 
//=======================================================================================
public class StringTBL : Singleton<StringTBL>, ITable
{
    StringList lstString = new StringList("String");

	//-----------------------------------------------------------------------------------
	public string ToString()
	{
        return lstString.ToString();
	}

	//-----------------------------------------------------------------------------------
	public bool Initialize()
	{
        // Both files load into the same dictionary, so an ID present in both makes the second load
        // throw; if String fails, UIString is not attempted.
        if (lstString.Load("TBL", "String", false) == false) return false;
        if (lstString.Load("TBL", "UIString", false) == false) return false;
        return true;
	}

	//-----------------------------------------------------------------------------------
	public void Destroy()
    {
        lstString.Clear();
	}

    //=======================================================================================
    static public string GetString(int stringID, int contryType = (int)GameSetting.LANGUAGE.KOR)
    {
        // Unknown IDs return an empty string without a log, since the list was built with logView
        // set to false.
        return Singleton<StringTBL>.Inst.lstString.GetString(stringID, contryType);
    }
}
