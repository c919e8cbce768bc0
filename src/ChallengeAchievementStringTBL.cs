using System.Collections.Generic;

/// <summary>
/// The names of the challenge achievement kinds, read from the "ChallengeAchievementString" table
/// file. Columns: achievementKind, nameStringID.
/// </summary>
public class ChallengeAchievementStringTBL : Singleton<ChallengeAchievementStringTBL>, ITable
{
	private Dictionary<int, int> dic = new Dictionary<int, int>();

	public bool Initialize()
	{
		TableReader tableReader = new TableReader();
		if (!tableReader.Open("TBL", "ChallengeAchievementString", false))
			return false;

		string[] elements;
		while (tableReader.ReadLine(out elements))
		{
			int i = 0;
			int achievementKind = int.Parse(elements[i++]);
			dic[achievementKind] = int.Parse(elements[i++]);
		}
		tableReader.Close();
		return true;
	}

	public void Destroy()
	{
		dic.Clear();
	}

	/// <summary>
	/// Empty for a kind the table does not hold.
	/// </summary>
	public static string GetString(int achievementKind)
	{
		int stringID;
		return Inst.dic.TryGetValue(achievementKind, out stringID) ? Manage.Utility.GetString(stringID) : string.Empty;
	}
}
