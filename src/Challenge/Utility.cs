using System.Collections.Generic;

namespace Challenge
{
	public static class Utility
	{
		/// <summary>
		/// The kind of achievement a content counts for the group; 0 when the table has none.
		/// </summary>
		public static int GetAchievementKind(int contentTID, Achievement type)
		{
			List<ChallengeAchievementRewardData> datas = ChallengeAchievementRewardTBL.GetDatas(contentTID, (int)type);
			return (null == datas || 0 == datas.Count) ? 0 : datas[0].achievementKind;
		}

		/// <summary>
		/// The count of the group's last achievement step.
		/// </summary>
		public static int GetAchievementMaxCount(int contentTID, Achievement type)
		{
			int max = 0;
			List<ChallengeAchievementRewardData> datas = ChallengeAchievementRewardTBL.GetDatas(contentTID, (int)type);
			if (null != datas)
			{
				foreach (ChallengeAchievementRewardData data in datas)
					max = System.Math.Max(max, data.achievementCount);
			}
			return max;
		}

		/// <summary>
		/// A timer running out in so many seconds.
		/// </summary>
		public static ExpireTimer GetExpireTimer(int seconds)
		{
			ExpireTimer expire = new ExpireTimer();
			expire.Active(seconds);
			return expire;
		}

		/// <summary>
		/// The content's name: its row's first value is the name's string.
		/// </summary>
		public static string GetContentName(Mode mode, int tID)
		{
			ChallengeContentData data = ChallengeContentListTBL.GetData((int)mode, tID);
			return (null == data || 0 == data.values.Length) ? string.Empty : Manage.Utility.GetString(data.values[0]);
		}

		public static string GetAchievementName(int achievementKind)
		{
			return ChallengeAchievementStringTBL.GetString(achievementKind);
		}
	}
}
