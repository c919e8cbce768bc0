/*
 * Load fills a dictionary keyed by group type and play type from the table rows. GetSound looks a
 * sound up and logs a missing pair only when logView was set at construction.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A local sound table (group, play type, clip) read like StringList, keyed by group and play type.
/// </summary>
public class SoundList
{
	public SoundList(string name, bool log = false)
	{
		tblName = name;
		logView = log;
		dicData = new Dictionary<long, SoundData>();
	}

	public string tblName { get; private set; }
	public bool logView { get; private set; }
	private Dictionary<long, SoundData> dicData { get; set; }

	public bool Load(string path, bool res)
	{
		TableReader tr = new TableReader();
		if (!tr.Open(path, res)) return false;

		string[] elements;
		while (tr.ReadLine(out elements))
		{
			int i = 0;
			SoundData data = new SoundData();
			data.groupType = (SoundGroupType)int.Parse(elements[i++]);
			data.playType = int.Parse(elements[i++]);
			data.rescName = elements[i++];
			// A later row with the same group and play type replaces the earlier one.
			dicData[Key(data.groupType, data.playType)] = data;
		}
		tr.Close();

		return true;
	}

	public void Clear()
	{
		dicData.Clear();
	}

	public SoundData GetSound(SoundGroupType groupType, int playType)
	{
		SoundData data = null;
		if (dicData.TryGetValue(Key(groupType, playType), out data))
			return data;

		if (logView)
			Debug.LogErrorFormat("[TBL] {0} : data({1},{2}) is not exists!", tblName, groupType, playType);
		return null;
	}

	private static long Key(SoundGroupType groupType, int playType)
	{
		// The group sits in the high 32 bits. playType goes through uint so that a negative value
		// cannot sign-extend over them. For example, group 2 with play 5 gives 0x200000005.
		return ((long)groupType << 32) | (uint)playType;
	}
}
