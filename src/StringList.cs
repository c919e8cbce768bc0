/*
 * Loads rows from a TableReader into a dictionary keyed by integer ID, where each StringData holds
 * one string per language, and serves lookups from it. Load may be called more than once on the
 * same list, merging several tables into one dictionary, and Clear empties it. Loading fills only
 * the Korean slot of each entry. GetString returns an empty string for an unknown ID and logs that
 * only when logView was set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


//=======================================================================================
// StringList class 
//=======================================================================================
public class StringList
{
    public StringList(string name, bool log = false)
    {
        tblName = name;
        logView = log;
        dicData = new Dictionary<int, StringData>();
    }

    public string tblName { get; private set; }
    public bool logView { get; private set; }
    public Dictionary<int, StringData> dicData { get; private set; }


	public string ToString()
	{
        return string.Format("{0}({1})", tblName, dicData.Count);
	}


    //=======================================================================================
    public bool Load(string path, bool res)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, res)) return false;

        return LoadData(tr);
    }

    //=======================================================================================
    public bool Load(string path, string file, bool res)
    {
        TableReader tr = new TableReader();
        if (!tr.Open(path, file, res)) return false;

        return LoadData(tr);
    }

    //=======================================================================================
    public void Clear()
    {
        dicData.Clear();
    }

    //=======================================================================================
    private bool LoadData(TableReader tr)
    {
        string[] elements;
        while (tr.ReadLine(out elements))
        {
            StringData data = new StringData();
            int i = 0;
            data.stringID = int.Parse(elements[i++]);
            // The first column is the ID and the second is the text; int.Parse throws on a
            // non-numeric ID, which aborts the load.
            SetReplaceName(ref data, GameSetting.LANGUAGE.KOR, elements[i++]);

            // A duplicate ID is logged and pauses the editor, but Dictionary.Add below still
            // throws for it.
            if (dicData.ContainsKey(data.stringID))
            {
                Debug.LogErrorFormat(" [TBL] Same key already exists in the dictionary. ( key = {0} )", data.stringID);
                Debug.Break();
            }
            dicData.Add(data.stringID, data);
        }
        tr.Close();

        return true;
    }

    //=======================================================================================
    private void SetReplaceName(ref StringData data, GameSetting.LANGUAGE type, string currName)
    {
        // An empty cell leaves the slot as it was, which is null for a new StringData.
        if (data == null || string.Empty == currName)  return;
        
        // The two-character text \n in a cell becomes a real line break, so "A\nB" turns into two
        // lines; the full-width comma is replaced by a comma and a space.
        data.szString[(int)type] = currName.Replace("\\n", Environment.NewLine);
        data.szString[(int)type] = data.szString[(int)type].Replace("，", ", ");
    }

    //=======================================================================================
    public StringData GetData(int stringID)
    {
        StringData stringData = null;
        if (dicData.TryGetValue(stringID, out stringData))
            return stringData;
        return null;
    }

    //=======================================================================================
    public string GetString(int stringID, int contryType = (int)GameSetting.LANGUAGE.KOR)
    {
        StringData stringData = null;
        if (dicData.TryGetValue(stringID, out stringData))
            return stringData.GetString(contryType);

        if (logView)
            Debug.LogErrorFormat("[TBL] {0} : data({1},{2}) is not exists!", ToString(), stringID, contryType);

        return string.Empty;
    }
}
