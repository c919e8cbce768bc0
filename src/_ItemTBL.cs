/*
 * Loads item rows into a dictionary keyed by TID and, in the same pass, records in moneyTIDs the
 * TID of the item carrying each currency effect, which goldTID, cashTID and the similar static
 * properties read back. Item names and descriptions are not stored; they are looked up through
 * Manage.Utility.GetString from string IDs on every access. Initialize must run before the
 * currency properties mean anything, since every slot is 0 until a matching row is read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ItemData
{
    public int TID;
    public int nameStringTID;
    public ItemStorageCategory storageCategory = ItemStorageCategory.None;
    public int itemKindTID;
    public bool isAccrue;
    public ItemStorageType storageType;
    public bool isUseable;
    public ItemEffectType itemEffectType;
    public long itemEffectValue;
    public int descStringTID;
    public string itemIcon = string.Empty;

    /// <summary>
    /// Looked up on each read, so the text follows whatever string tables are loaded at that
    /// moment.
    /// </summary>
    public string itemName { get { return Manage.Utility.GetString(nameStringTID); } }
    public string itemDesc { get { return Manage.Utility.GetString(descStringTID); } }

    public string GetItemName()
    {
        return Manage.Utility.GetString(nameStringTID);
    }
}

//===================================================================================
// ItemTBL class 
//===================================================================================
public class ItemTBL : Singleton<ItemTBL>, ITable
{
    //-----------------------------------------------------------------------------------
    //--
    private Dictionary<int, ItemData> dicData;
    /// <summary>
    /// Ten slots indexed by ItemEffectType value, so each currency effect listed below must have a
    /// value under 10.
    /// </summary>
    private int[] moneyTIDs;    // uiend 의 enum ItemEffectType을 반영.

    // 재화 의 TID
    public static int goldTID { get { return Singleton<ItemTBL>.Inst.moneyTIDs[(int)ItemEffectType.Gold]; } }
    public static int cashTID { get { return Singleton<ItemTBL>.Inst.moneyTIDs[(int)ItemEffectType.Cash]; } }
    public static int mileageTID { get { return Singleton<ItemTBL>.Inst.moneyTIDs[(int)ItemEffectType.Mileage]; } }
    public static int myClubTPTID { get { return Singleton<ItemTBL>.Inst.moneyTIDs[(int)ItemEffectType.MyClubTP]; } }
    public static int myClubSPTID { get { return Singleton<ItemTBL>.Inst.moneyTIDs[(int)ItemEffectType.MyClubSP]; } }
    public static int myClubTeamSPTID { get { return Singleton<ItemTBL>.Inst.moneyTIDs[(int)ItemEffectType.MyClubTeamSP]; } }
    public static int challengePointTID { get { return Singleton<ItemTBL>.Inst.moneyTIDs[(int)ItemEffectType.ChallengePoint]; } }


    //-----------------------------------------------------------------------------------
    //--
    public ItemTBL()
    {
        dicData = new Dictionary<int, ItemData>();
        moneyTIDs = new int[10];
    }

	//===================================================================================
	public string ToString()
	{
        return string.Format("ItemTBL({0})",
            dicData.Count);
	}

	//===================================================================================
	public bool Initialize()
	{
        return LoadData("TBL", "Item");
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

        string[] elements;
		while ( tr.ReadLine(out elements) )
		{
			ItemData data	= new ItemData();
			int	i = 0;
            data.TID			        = int.Parse(elements[i++]);
            data.nameStringTID          = int.Parse(elements[i++]);
			data.storageCategory  	    = (ItemStorageCategory)int.Parse(elements[i++]);
			data.itemKindTID			= int.Parse(elements[i++]);
			int iValue                  = int.Parse(elements[i++]);
			// Only exactly 1 counts as true, so 2 gives false.
			data.isAccrue 				= (iValue == 1 ? true : false);
			data.storageType			= (ItemStorageType)int.Parse(elements[i++]);
			iValue                      = int.Parse(elements[i++]);
			// Any positive value counts as usable, while 0 or a negative value does not.
			data.isUseable			    = (iValue <= 0 ? false : true);
            data.itemEffectType         = (ItemEffectType)int.Parse(elements[i++]);
            // Parsed as int, so a value beyond the int range throws even though the field is long.
            data.itemEffectValue        = int.Parse(elements[i++]);
            data.descStringTID          = int.Parse(elements[i++]);
            data.itemIcon               = elements[i++];

            // If several rows carry the same currency effect, the last one read wins; other effect
            // types record nothing.
            switch(data.itemEffectType)
            {
                case ItemEffectType.Gold:
                    moneyTIDs[(int)ItemEffectType.Gold] = data.TID;
                    break;
                case ItemEffectType.Cash:
                    moneyTIDs[(int)ItemEffectType.Cash] = data.TID;
                    break;
                case ItemEffectType.Mileage:
                    moneyTIDs[(int)ItemEffectType.Mileage] = data.TID;
                    break;

                case ItemEffectType.MyClubTP:
                    moneyTIDs[(int)ItemEffectType.MyClubTP] = data.TID;
                    break;
                case ItemEffectType.MyClubSP:
                    moneyTIDs[(int)ItemEffectType.MyClubSP] = data.TID;
                    break;
                case ItemEffectType.MyClubTeamSP:
                    moneyTIDs[(int)ItemEffectType.MyClubTeamSP] = data.TID;
                    break;
                case ItemEffectType.ChallengePoint:
                    moneyTIDs[(int)ItemEffectType.ChallengePoint] = data.TID;
                    break;
            }

            // A repeated TID throws here and ends the load.
            dicData.Add(data.TID, data);
		}
		tr.Close();

		return true;
	}

    //===================================================================================
    static public ItemData GetData(int TID)
    {
        ItemData data = null;

        // A missing TID logs an error and returns null.
        if (!Singleton<ItemTBL>.Inst.dicData.TryGetValue(TID, out data))
        {
            Debug.LogErrorFormat("[TBL] {0} : data({1}) is not exists!",
                Singleton<ItemTBL>.Inst.ToString(), TID);
        }
        return data;
    }

    /// <summary>
    /// Scans every item and returns the first key whose effect matches, or 0 when none does.
    /// Dictionary enumeration order is not guaranteed, so with several matches the result can
    /// differ from the moneyTIDs entry, which keeps the last row read.
    /// </summary>
    static public int GetItemTID(ItemEffectType effectType)
    {
        foreach(var item in Singleton<ItemTBL>.Inst.dicData)
        {
            if(item.Value.itemEffectType == effectType)
            {
                return item.Key;
            }
        }

        return 0;
    }

}
