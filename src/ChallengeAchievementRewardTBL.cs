/*
 * Loads the challenge achievement-reward table into a ChallengeAchievementDataList held by this
 * singleton and answers lookups by tID and group type. Each row has four int columns followed by
 * three reward pairs. Initialize must run before GetDatas returns anything; after Destroy it
 * returns null again.
 */
using System.Collections.Generic;

public class ChallengeAchievementRewardTBL : Singleton<ChallengeAchievementRewardTBL>, ITable
{
    public ChallengeAchievementDataList lst { get; private set; }

    public void Destroy()
    {
        if (null != lst)
        {
            lst.Destroy();
            lst = null;
        }
    }

	public bool Initialize()
	{
		return LoadData("TBL", "ChallengeAchievementReward");
	}

	bool LoadData(string path, string file)
	{
		TableReader reader = new TableReader();
		if (false == reader.Open(path, file))
		{
			return false;
		}

        // A new list replaces the old one only once the file has opened, so a second Initialize
        // discards earlier rows instead of merging with them.
        lst = new ChallengeAchievementDataList();

		string[] cols;
		int index;
		while (reader.ReadLine(out cols))
		{
			ChallengeAchievementRewardData data = new ChallengeAchievementRewardData();
			index = 0;

            data.tID = int.Parse(cols[index++]);
			data.achievementKind = int.Parse(cols[index++]);
			data.groupType = int.Parse(cols[index++]);
			data.achievementCount = int.Parse(cols[index++]);

            // Every row carries exactly three reward pairs, so a row needs 4 + 3 × 2 = 10 columns.
            for (int i = 0; i < 3; i++)
            {
                data.rewardList.Add(new ChallengeAchievementReward(int.Parse(cols[index++]), int.Parse(cols[index++])));
            }

            lst.Add(data);
		}

		reader.Close();

		return true;
	}

    /// <summary>
    /// Returns null before Initialize or after Destroy; otherwise returns whatever the list's Get
    /// returns for that pair.
    /// </summary>
    public static List<ChallengeAchievementRewardData> GetDatas(int tID, int groupType)
    {
        if (Inst.lst != null)
            return Inst.lst.Get(tID, groupType);

        return null;
    }
}
