/*
 * Loads color rows into dictionaries grouped by skin group ID, keeps group 0 as the default set
 * and lets SetCurrent pick one group as the current set. GetData looks in the default set first
 * and then in the current one, so an ID present in group 0 wins over the same ID in any skin. The
 * static getters build on GetData and fall back to white, or "ffffff", when it finds nothing,
 * after GetData has logged an error. UIColor values come from the stored Color through a
 * conversion defined on UIColor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//=======================================================================================
public class ContentsColorData
{
	public int		TID;
    public int      skinGroupTID;
	public string	name;
	public Color	color;

    //-----------------------------------------------------------------------------------
    public UIColor uiColor { get { return color; } }
    public string haxColor { get { return uiColor.ToString(); } }
}

//=======================================================================================
public class ContentsColorTBL : Singleton<ContentsColorTBL>, ITable
{
    //-----------------------------------------------------------------------------------

    private Dictionary<int, Dictionary<int, ContentsColorData>>	dicData;
    /// <summary>
    /// Set only when a group-0 row is first loaded; it stays null without one, and lookups then go
    /// straight to the current set.
    /// </summary>
    private Dictionary<int, ContentsColorData> dicDefault;
    /// <summary>
    /// Null until SetCurrent succeeds; SetCurrent with an unknown group sets it back to null.
    /// </summary>
    private Dictionary<int, ContentsColorData> dicCurr;

    public ContentsColorTBL()
	{
        dicData = new Dictionary<int, Dictionary<int, ContentsColorData>>();
    }

	//===================================================================================
	public string ToString()
	{
        return string.Format("ContentsColorTBL({0})",
            dicData.Count);
    }

	//===================================================================================
	public bool Initialize()
	{
        return LoadData("TBL", "ContentsColor");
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
			ContentsColorData data	= new ContentsColorData();
			int	i = 0;
            data.TID			= int.Parse(elements[i++]);
            data.skinGroupTID   = int.Parse(elements[i++]);
			data.name 			= elements[i++];
            // InvariantCulture makes "0.5" parse the same way on devices whose locale uses a comma
            // as the decimal separator.
            float r             = float.Parse(elements[i++], System.Globalization.CultureInfo.InvariantCulture);
            float g             = float.Parse(elements[i++], System.Globalization.CultureInfo.InvariantCulture);
            float b             = float.Parse(elements[i++], System.Globalization.CultureInfo.InvariantCulture);
            // The three-argument Color constructor sets alpha to 1.
            data.color          = new Color(r, g, b);
			AddData(data);
		}
		tr.Close();

		return true;
	}

    private void AddData(ContentsColorData data)
    {
        Dictionary<int, ContentsColorData> dicCont;
        // A group's inner dictionary is created the first time one of its rows appears.
        if (!dicData.TryGetValue(data.skinGroupTID, out dicCont))
        {
            dicCont = new Dictionary<int, ContentsColorData>();
            dicData.Add(data.skinGroupTID, dicCont);
            if (data.skinGroupTID == 0)
                dicDefault = dicCont;
        }
        // A TID may repeat across groups but not within one; a repeat in the same group throws.
        dicCont.Add(data.TID, data);
    }

    public void SetCurrent(int skinColorID)
    {
        dicCurr = GetDicData(skinColorID);
    }

    // -----------------------------------------------
    static public Color GetColor(int TID)
    {
        ContentsColorData data = GetData(TID);
        if (data == null)
            return new Color(1f, 1f, 1f);

        return data.color;
    }

    //===================================================================================
    static public UIColor GetUIColor(int TID)
    {
        ContentsColorData data = GetData(TID);
        if (data == null)
            return new UIColor(1f, 1f, 1f);

        return data.uiColor;
    }

    //---------------------------------------------------------------------------------
    static public string GetHaxColor(int TID)
    {
        ContentsColorData data = GetData(TID);
        if (data == null)
            return "ffffff";

        return data.haxColor;
    }

    // -----------------------------------------------
    static public string GetString(int TID, string text)
    {
        // Wraps text with the color of TID, or white when TID is missing; the markup itself comes
        // from UIColor.
        return GetUIColor(TID).ToString(text);
    }

    static bool GetDataDefault(int TID, out ContentsColorData data)
    {
        data = null;
        if (Singleton<ContentsColorTBL>.Inst.dicDefault == null)
            return false;
        return Singleton<ContentsColorTBL>.Inst.dicDefault.TryGetValue(TID, out data);
    }

    //===================================================================================
    static public ContentsColorData GetData(int TID)
    {
        ContentsColorData data = null;

        // Example: TID 4001 present in group 0 and in group 2, with group 2 current, returns the
        // group-0 entry. Only when the default lookup fails, leaving data null, is the current set
        // tried.
        if (!GetDataDefault(TID, out data) &&
            (Singleton<ContentsColorTBL>.Inst.dicCurr == null ||
             !Singleton<ContentsColorTBL>.Inst.dicCurr.TryGetValue(TID, out data)))
        {
            Debug.LogErrorFormat("[TBL] {0} : ContentsColorData({1}) is not exists!",
                Singleton<ContentsColorTBL>.Inst.ToString(), TID);
        }
        return data;
    }

    //===================================================================================
    static public Dictionary<int, ContentsColorData> GetDicData()
    {
        // Returns the current set, which may be null.
        return Singleton<ContentsColorTBL>.Inst.dicCurr;
    }

    static public Dictionary<int, ContentsColorData> GetDicData(int skinGroupTID)
    {
        Dictionary<int, ContentsColorData> dicCont = null;

        if (!Singleton<ContentsColorTBL>.Inst.dicData.TryGetValue(skinGroupTID, out dicCont))
        {
            Debug.LogErrorFormat("[TBL] {0} : ContentsColorData({1}) is not exists!",
                Singleton<ContentsColorTBL>.Inst.ToString(), skinGroupTID);
        }
        return dicCont;
    }
}
