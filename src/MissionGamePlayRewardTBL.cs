/*
 * Loads mission play reward rows from the MissionGamePlayReward table into a list held by the
 * singleton, then finds them by tID. Initialize must run before GetData can find anything, and
 * Destroy empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class MissionGamePlayRewardData
{
public int tID;
public int itemTID;
public int itemCount;

public ItemUnitEx item;
}

public class MissionGamePlayRewardTBL : Singleton<MissionGamePlayRewardTBL>, ITable
{
private List<MissionGamePlayRewardData> lst;
public MissionGamePlayRewardTBL() { lst = new List<MissionGamePlayRewardData>(); }
public bool Initialize() { return LoadData("TBL", "MissionGamePlayReward"); }
public void Destroy() { lst.Clear(); }

private bool LoadData(string path, string file)
{
	TableReader tr = new TableReader();
	if (!tr.Open(path, file, false))
		return false;

	string[] data;
	while (tr.ReadLine(out data))
	{
		MissionGamePlayRewardData _cTBLDat = new MissionGamePlayRewardData();

		int i = 0;
		// Columns are read in a fixed order: tID, item TID, count. A cell that is not an integer
		// makes Int32.Parse throw, which stops the load.
		_cTBLDat.tID = Int32.Parse(data[i++]);
		_cTBLDat.itemTID = Int32.Parse(data[i++]);
		_cTBLDat.itemCount = Int32.Parse(data[i++]);
		_cTBLDat.item = new ItemUnitEx(_cTBLDat.itemTID, _cTBLDat.itemCount);
		lst.Add(_cTBLDat);
	}
	tr.Close();
	return true;
}

public static MissionGamePlayRewardData GetData(int tID)
{
	// This is a linear scan. With duplicate tIDs the first loaded row wins.
	foreach (MissionGamePlayRewardData _cData in Singleton<MissionGamePlayRewardTBL>.Inst.lst)
	{
		if (_cData.tID == tID)
		return _cData;
	}

	return null;
}
}
