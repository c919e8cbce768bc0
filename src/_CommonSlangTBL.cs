/*
 * Loads id-and-text rows into a list and tests whether any listed text occurs inside a given
 * string. Initialize must run before IsContain, which reads the singleton's list.
 */
using System;
using System.Collections.Generic;

public class CommonSlangData
{
    public int		TID;
    public string	value;
}

//===================================================================================
// CommonSlangTBL class 
//===================================================================================
public class CommonSlangTBL : Singleton<CommonSlangTBL>, ITable
{
    private List<CommonSlangData> lst;

    public CommonSlangTBL()
	{
        lst = new List<CommonSlangData>();
    }

	public string ToString()
	{
		return string.Format("CommonSlangTBL({0})", lst.Count);
	}

	public bool Initialize()
	{
		return LoadData("TBL", "CommonSlang");
	}

	public void Destroy()
	{
		lst.Clear();
	}


	// private function -----------------------------------------------------------
	//------------------------------------------------------------------------------
	private bool LoadData(string path, string file)
	{
		TableReader	tr = new TableReader();
		if ( !tr.Open(path, file) )																return false;

		string[]	elements;
		while ( tr.ReadLine(out elements) )
		{
			CommonSlangData		data = new CommonSlangData();
			int	i = 0;
            data.TID                = int.Parse(elements[i++]);
            data.value              = elements[i++];

			// Duplicate entries are kept, since rows go into a list rather than a keyed map.
			lst.Add(data);
		}
		tr.Close();

		return true;
	}

    //===============================================================================
    static public bool IsContain(string text)
    {
        // A linear scan returns true at the first entry found as a substring; String.Contains
        // compares ordinally and case-sensitively, so "ABC" does not match an entry "abc".
        for (int i = 0; i < Singleton<CommonSlangTBL>.Inst.lst.Count; i++)
        {
            if (text.Contains(Singleton<CommonSlangTBL>.Inst.lst[i].value))
                return true;
        }
        return false;
    }
}
