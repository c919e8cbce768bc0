/*
 * Loads challenge match rewards into a flat list and looks them up by tID. Each row holds a tID, a
 * content-list TID, and then one reward made of four int columns, so a row has six columns.
 * Destroy clears and drops the list.
 */
using System.Collections.Generic;

public class ChallengeMatchRewardTBL : Singleton<ChallengeMatchRewardTBL>, ITable
{
	public List<ChallengeMatchRewardData> lst { get; private set; }

	public void Destroy()
    {
		if(null != lst)
        {
			lst.Clear();
			lst = null;
        }
	}

	public bool Initialize()
	{
		return LoadData("TBL", "ChallengeMatchReward");
	}

	bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file))
		{
			return false;
		}

		lst = new List<ChallengeMatchRewardData>();

		string[] cols;
		int index;
		while (reader.ReadLine(out cols))
		{
			ChallengeMatchRewardData data = new ChallengeMatchRewardData();
			index = 0;

			data.tID = int.Parse(cols[index++]);
			data.ChallegeContentsListTID = int.Parse(cols[index++]);

			// The loop runs once, so each row contributes exactly one four-column reward.
			for (int i = 0; i < 1; i++)
			{
				data.rewardList.Add(new ChallengeMatchReward(int.Parse(cols[index++]), int.Parse(cols[index++]), int.Parse(cols[index++]), int.Parse(cols[index++])));
			}

			lst.Add(data);
		}

		reader.Close();

		return true;
	}

	/// <summary>
	/// Scans the list in file order and returns the first row whose tID matches, or null if none
	/// does.
	/// </summary>
	public static ChallengeMatchRewardData GetData(int tID)
	{
		foreach (var item in Inst.lst)
		{
			if (item.tID == tID)
			{
				return item;
			}
		}

		return null;
	}
}
