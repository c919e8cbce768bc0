using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

namespace Manage
{
	/// <summary>
	/// Helpers every screen shares: strings from the string tables, money and number texts, timer
	/// texts, and small math and list checks.
	/// </summary>
	public static partial class Utility
	{
		#region String
		public static string GetString(int stringID)
		{
			return AppString.GetString(stringID);
		}

		/// <summary>
		/// With args the string is a format; without, it is the table string as it is.
		/// </summary>
		public static string GetString(int stringID, params object[] args)
		{
			return (null != args && 0 < args.Length) ? GetStringFormat(stringID, args) : GetString(stringID);
		}

		/// <summary>
		/// The string as a format, e.g. "{0} 승" with 3 gives "3 승".
		/// </summary>
		public static string GetStringFormat(int stringID, params object[] args)
		{
			return string.Format(GetString(stringID), args);
		}

		/// <summary>
		/// Length counted in bytes of the client's code page: a Korean letter counts 2.
		/// </summary>
		public static int GetTextLength(string text)
		{
			if (string.IsNullOrEmpty(text))
				return 0;

			int length = 0;
			for (int i = 0; i < text.Length; ++i)
				length += (text[i] < 0x80) ? 1 : 2;
			return length;
		}

		/// <summary>
		/// One of the loading tips, at random.
		/// </summary>
		public static string GetRandomStringTip()
		{
			List<StringTipData> tips = StringTipTBL.GetList();
			if (null == tips || 0 == tips.Count)
				return string.Empty;
			return tips[UnityEngine.Random.Range(0, tips.Count)].szString;
		}
		#endregion

		#region Money & Number
		/// <summary>
		/// Digits grouped by thousands: 1234567 gives "1,234,567".
		/// </summary>
		public static string GetMoneyText(long money)
		{
			return string.Format("{0:n0}", money);
		}

		public static string GetNumberString(long number)
		{
			return string.Format("{0:n0}", number);
		}

		public static int GetMoneyItemTID(MoneyType moneyType)
		{
			switch (moneyType)
			{
				case MoneyType.Gold: return ItemTBL.goldTID;
				case MoneyType.Cash: return ItemTBL.cashTID;
				case MoneyType.Mileage: return ItemTBL.mileageTID;
				case MoneyType.MyClubTP: return ItemTBL.myClubTPTID;
				case MoneyType.MyClubSP: return ItemTBL.myClubSPTID;
				case MoneyType.MyClubTeamSP: return ItemTBL.myClubTeamSPTID;
				case MoneyType.ChallengePoint: return ItemTBL.challengePointTID;
			}
			return 0;
		}

		/// <summary>
		/// The currency's name, from its item.
		/// </summary>
		public static string GetMoneyString(MoneyType moneyType)
		{
			ItemData data = ItemTBL.GetData(GetMoneyItemTID(moneyType));
			return (null != data) ? data.itemName : string.Empty;
		}

		public static string GetMoneyString(int moneyType)
		{
			return GetMoneyString((MoneyType)moneyType);
		}

		/// <summary>
		/// An amount with its currency, e.g. "1,000 골드"; isName false leaves the name out.
		/// </summary>
		public static string GetMonyValue(MoneyType moneyType, long value, bool isName = true)
		{
			return isName ? string.Format("{0} {1}", GetMoneyText(value), GetMoneyString(moneyType)) : GetMoneyText(value);
		}

		public static void SetMoneyIcon(Image image, MoneyType moneyType, bool nativeSize = false)
		{
			ItemData data = ItemTBL.GetData(GetMoneyItemTID(moneyType));
			SpriteAtlas atlas = Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, "ItemIcon");
			UIUtil.SetImage(image, atlas, (null != data) ? data.itemIcon : string.Empty, nativeSize);
		}

		public static void SetMoneyIcon(Image image, int moneyType, bool nativeSize = false)
		{
			SetMoneyIcon(image, (MoneyType)moneyType, nativeSize);
		}

		/// <summary>
		/// Writes the amount, with the currency name when isName; isColor paints it the currency's
		/// colour.
		/// </summary>
		public static void SetMoneyValue(Text text, MoneyType moneyType, long value, bool isName, bool isColor)
		{
			UIUtil.SetText(text, GetMonyValue(moneyType, value, isName));
		}

		public static void SetMoneyValue(Text text, int moneyType, long value, bool isName, bool isColor)
		{
			SetMoneyValue(text, (MoneyType)moneyType, value, isName, isColor);
		}
		#endregion

		#region Timer
		/// <summary>
		/// Time left in its two largest units: "2일 3시간", "3시간 20분", "20분 5초", "5초".
		/// </summary>
		public static string ToExpireTimerString(ExpireTimer timer)
		{
			if (null == timer)
				return string.Empty;

			TimeSpan span = timer.remain;
			if (1 <= span.Days)
				return string.Format("{0}일 {1}시간", span.Days, span.Hours);
			if (1 <= span.Hours)
				return string.Format("{0}시간 {1}분", span.Hours, span.Minutes);
			if (1 <= span.Minutes)
				return string.Format("{0}분 {1}초", span.Minutes, span.Seconds);
			return string.Format("{0}초", span.Seconds);
		}

		/// <summary>
		/// Time left as hh:mm:ss, e.g. "01:02:03".
		/// </summary>
		public static string ToExpireTimerString_Colon(ExpireTimer timer)
		{
			if (null == timer)
				return string.Empty;

			TimeSpan span = timer.remain;
			return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
		}

		/// <summary>
		/// Time left in its largest unit, "3일", "5시간" or "20분"; isRemain adds "남음".
		/// </summary>
		public static string ToTimerString(ExpireTimer timer, bool isRemain)
		{
			if (null == timer)
				return string.Empty;

			TimeSpan span = timer.remain;
			string timeText;
			if (1 <= span.Days)
				timeText = string.Format("{0}일", span.Days);
			else if (1 <= span.Hours)
				timeText = string.Format("{0}시간", span.Hours);
			else
				timeText = string.Format("{0}분", Math.Max(1, span.Minutes));
			return isRemain ? timeText + " 남음" : timeText;
		}

		/// <summary>
		/// Minutes as hours and minutes, then text: 90 gives "1시간 30분", 60 "1시간", 0 "0분".
		/// </summary>
		public static string GetStringMinuteToHour(int minutes, string text)
		{
			int hour = minutes / 60;
			int minute = minutes % 60;

			string ret;
			if (0 < hour && 0 < minute)
				ret = string.Format("{0}시간 {1}분", hour, minute);
			else if (0 < hour)
				ret = string.Format("{0}시간", hour);
			else
				ret = string.Format("{0}분", minute);
			return ret + text;
		}

		/// <summary>
		/// Today's day of the week.
		/// </summary>
		public static DayOfWeek dayOfWeek { get { return DateTime.Now.DayOfWeek; } }
		#endregion

		#region Math & Check
		/// <summary>
		/// 2 to the power n: PowTwo(3) gives 8.
		/// </summary>
		public static long PowTwo(int n)
		{
			return 1L << n;
		}

		public static int RoundToInt(float value)
		{
			return Mathf.RoundToInt(value);
		}

		public static int RoundToInt(double value)
		{
			return (int)Math.Round(value);
		}

		public static bool IsVaildArrayIndex<T>(T[] array, int index)
		{
			return null != array && 0 <= index && index < array.Length;
		}

		/// <summary>
		/// The items filter keeps, in order.
		/// </summary>
		public static List<T> Filter<T>(List<T> list, Filtering<T> filter)
		{
			List<T> ret = new List<T>();
			if (null == list)
				return ret;

			for (int i = 0; i < list.Count; ++i)
			{
				if (null == filter || filter(list[i]))
					ret.Add(list[i]);
			}
			return ret;
		}

		public static bool IsVaildListItem<T>(List<T> list, int index)
		{
			return null != list && 0 <= index && index < list.Count && null != list[index];
		}
		#endregion

		#region Account Level
		public static int GetCurrLevel(long exp)
		{
			return UserLevelTBL.GetLevel(exp);
		}

		/// <summary>
		/// Exp gained inside the current level; levelData is that level's row.
		/// </summary>
		public static long GetCurrLevelExp(long exp, out UserLevelData levelData)
		{
			levelData = UserLevelTBL.GetData(exp);
			return (null != levelData) ? exp - (levelData.accExp - levelData.exp) : 0;
		}

		/// <summary>
		/// How far through the current level the exp is, 0 to 1.
		/// </summary>
		public static float GetCurrLevelExpRate(long exp)
		{
			UserLevelData levelData;
			long curr = GetCurrLevelExp(exp, out levelData);
			if (null == levelData || levelData.exp <= 0)
				return 1f;
			return Mathf.Clamp01((float)curr / levelData.exp);
		}
		#endregion

		#region Team
		public static TeamGroupData GetTeamGroupData(int teamGroupTID)
		{
			return TeamGroupTBL.GetData(teamGroupTID);
		}

		public static int GetTeamGroupTIDFromTeamTID(int teamTID)
		{
			TeamListData data = TeamListTBL.GetData(teamTID);
			return (null != data) ? data.teamGroupTID : 0;
		}

		public static int GetTeamTIDFromTeamGroupTID(int teamGroupTID)
		{
			TeamListData data = TeamListTBL.GetDataByTeamGroupTID(teamGroupTID);
			return (null != data) ? data.teamTID : 0;
		}

		/// <summary>
		/// The team's name; isEnglish and isShort ask for the English or the short form where the
		/// string table has one under the next IDs (stringID + 1 English, + 2 short).
		/// </summary>
		public static string GetTeamNameFromTeamTID(int teamTID, bool isEnglish = false, bool isShort = false)
		{
			TeamListData data = TeamListTBL.GetData(teamTID);
			if (null == data)
				return string.Empty;

			int stringID = data.stringID + (isEnglish ? 1 : 0) + (isShort ? 2 : 0);
			string name = GetString(stringID);
			return string.IsNullOrEmpty(name) ? data.name : name;
		}

		/// <summary>
		/// The name of the team group's team, as GetTeamNameFromTeamTID gives it.
		/// </summary>
		public static string GetTeamName(int teamGroupTID, bool isEnglish = false, bool isShort = false)
		{
			return GetTeamNameFromTeamTID(GetTeamTIDFromTeamGroupTID(teamGroupTID), isEnglish, isShort);
		}

		public static int GetStadiumTIDFromTeamTID(int teamTID)
		{
			TeamListData data = TeamListTBL.GetData(teamTID);
			return (null != data) ? data.teamGround : 0;
		}

		public static string GetStadiumName(int stadiumTID)
		{
			StadiumData data = StadiumTBL.GetData(stadiumTID);
			return (null != data) ? data.info.name : string.Empty;
		}

		/// <summary>
		/// The colour table IDs of the team group's main, sub and symbol colours.
		/// </summary>
		public static int GetTeamColorTID(int teamGroupTID)
		{
			TeamColorData data = TeamColorTBL.GetData(teamGroupTID);
			return (null != data) ? data.mainColorTID : 0;
		}

		public static Color GetTeamColor(int teamGroupTID)
		{
			return ContentsColorTBL.GetColor(GetTeamColorTID(teamGroupTID));
		}

		public static Color GetTeamSubColor(int teamGroupTID)
		{
			TeamColorData data = TeamColorTBL.GetData(teamGroupTID);
			return ContentsColorTBL.GetColor((null != data) ? data.subColorTID : 0);
		}

		public static Color GetTeamSymbolColor(int teamGroupTID)
		{
			TeamColorData data = TeamColorTBL.GetData(teamGroupTID);
			return ContentsColorTBL.GetColor((null != data) ? data.symbolColorTID : 0);
		}

		public static SpriteAtlas GetAtlasTeamMark64() { return GetUIAtlas("TeamMark64"); }
		public static SpriteAtlas GetAtlasTeamMark340() { return GetUIAtlas("TeamMark340"); }
		public static SpriteAtlas GetAtlasTeamMark410() { return GetUIAtlas("TeamMark410"); }
		public static SpriteAtlas GetAtlasTeamMark430() { return GetUIAtlas("TeamMark430"); }
		public static SpriteAtlas GetAtlasTeamMark700() { return GetUIAtlas("TeamMark700"); }
		public static SpriteAtlas GetAtlasTeamMarkBG410() { return GetUIAtlas("TeamMarkBG410"); }
		public static SpriteAtlas GetAtlasTeamBGUserInfo() { return GetUIAtlas("TeamBGUserInfo"); }
		public static SpriteAtlas GetAtlasTeamBGUserInfoClub() { return GetUIAtlas("TeamBGUserInfoClub"); }

		public static Sprite GetSpriteTeamSelectBG(string rescName) { return GetUITexture("TeamSelect", rescName); }
		public static Sprite GetSpriteTeamSelectPlayer(string rescName) { return GetUITexture("TeamSelect", rescName); }
		public static Sprite GetSpriteTeamLobby(string rescName) { return GetUITexture("TeamLobby", rescName); }

		private static SpriteAtlas GetUIAtlas(string atlasName)
		{
			return Singleton<AssetManager>.Inst.LoadAssetRes<SpriteAtlas>(RESOURCE_TYPE.UI, "UIAtlas", string.Empty, atlasName);
		}

		private static Sprite GetUITexture(string contents, string rescName)
		{
			return Singleton<AssetManager>.Inst.LoadAssetRes<Sprite>(RESOURCE_TYPE.UITexture, contents, rescName);
		}
		#endregion

		#region Player
		public static string GetPlayerNameText(int cardTID)
		{
			PlayerData data = PlayerTBL.GetData(cardTID);
			return (null != data) ? data.name : string.Empty;
		}

		/// <summary>
		/// The card's name after its two-digit year: 2016 and "Kim" give "'16 Kim".
		/// </summary>
		public static string GetPlayerYearNameText(int cardTID)
		{
			PlayerData data = PlayerTBL.GetData(cardTID);
			return (null != data) ? string.Format("'{0:00} {1}", data.year % 100, data.name) : string.Empty;
		}

		public static bool IsPitcherPosition(PlayerPosition position)
		{
			return PlayerPosition.SP == position || PlayerPosition.RP == position || PlayerPosition.CP == position;
		}

		/// <summary>
		/// Gives the card the condition of the day.
		/// </summary>
		public static void SetPlayerBaseCondition(ref PlayerBase pBase, int conditionTID)
		{
			pBase.ApplyCondition(conditionTID, 0, dayOfWeek);
		}

		public static string GetPositionName(PlayerPosition position)
		{
			switch (position)
			{
				case PlayerPosition.SP: return "선발투수";
				case PlayerPosition.RP: return "중계투수";
				case PlayerPosition.CP: return "마무리투수";
				case PlayerPosition.C: return "포수";
				case PlayerPosition.FB: return "1루수";
				case PlayerPosition.SB: return "2루수";
				case PlayerPosition.TB: return "3루수";
				case PlayerPosition.SS: return "유격수";
				case PlayerPosition.LF: return "좌익수";
				case PlayerPosition.CF: return "중견수";
				case PlayerPosition.RF: return "우익수";
				case PlayerPosition.DH: return "지명타자";
			}
			return string.Empty;
		}

		public static string GetPositionNameENG(PlayerPosition position)
		{
			switch (position)
			{
				case PlayerPosition.FB: return "1B";
				case PlayerPosition.SB: return "2B";
				case PlayerPosition.TB: return "3B";
				case PlayerPosition.Max: return string.Empty;
			}
			return position.ToString();
		}

		/// <summary>
		/// The card's main position.
		/// </summary>
		public static string GetPositionNameENG(int cardTID)
		{
			PlayerData data = PlayerTBL.GetData(cardTID);
			return (null != data) ? GetPositionNameENG((PlayerPosition)data.mainposition) : string.Empty;
		}

		/// <summary>
		/// The position's group: pitcher, catcher, infielder, outfielder or designated hitter.
		/// </summary>
		public static string GetRoleString(PlayerPosition position)
		{
			switch (position)
			{
				case PlayerPosition.SP:
				case PlayerPosition.RP:
				case PlayerPosition.CP: return "투수";
				case PlayerPosition.C: return "포수";
				case PlayerPosition.FB:
				case PlayerPosition.SB:
				case PlayerPosition.TB:
				case PlayerPosition.SS: return "내야수";
				case PlayerPosition.LF:
				case PlayerPosition.CF:
				case PlayerPosition.RF: return "외야수";
				case PlayerPosition.DH: return "지명타자";
			}
			return string.Empty;
		}

		/// <summary>
		/// The pitching staff slot's name: slots 0 to 4 are the starters (SP1 to SP5), then the
		/// relievers, the last slot the closer.
		/// </summary>
		public static string GetLineupPositionPitcherName(int slotIndex)
		{
			if (slotIndex < 0)
				return string.Empty;
			if (slotIndex < 5)
				return string.Format("SP{0}", slotIndex + 1);
			return string.Format("RP{0}", slotIndex - 4);
		}

		public static string GetRosterName(RosterType rosterType)
		{
			switch (rosterType)
			{
				case RosterType.Lineup: return "라인업";
				case RosterType.Inven: return "벤치";
				case RosterType.Storage: return "보관함";
				case RosterType.Reserve: return "예비";
			}
			return string.Empty;
		}

		public static string GetStatName(PlayerStat stat)
		{
			switch (stat)
			{
				case PlayerStat.B_Contact: return "컨택";
				case PlayerStat.B_Power: return "파워";
				case PlayerStat.B_BattingEye: return "선구안";
				case PlayerStat.B_Reflex: return "반응";
				case PlayerStat.B_Speed: return "스피드";
				case PlayerStat.R_Sense: return "주루";
				case PlayerStat.D_Defense: return "수비";
				case PlayerStat.D_Throw: return "송구";
				case PlayerStat.P_Velo: return "구속";
				case PlayerStat.P_Control: return "제구";
				case PlayerStat.P_BallPower: return "구위";
				case PlayerStat.P_Move: return "변화";
				case PlayerStat.P_Stamina: return "체력";
				case PlayerStat.P_Mental: return "멘탈";
			}
			return stat.ToString();
		}

		/// <summary>
		/// A detail stat's name: its enum name without the pitcher/batter/defence prefix.
		/// </summary>
		public static string GetStatName(PlayerDetailStat stat)
		{
			string name = stat.ToString();
			int split = name.IndexOf('_');
			return (0 <= split) ? name.Substring(split + 1) : name;
		}

		/// <summary>
		/// The players' average overall, rounded; 0 for no players.
		/// </summary>
		public static int GetAVGOverall(List<PlayerBase> players)
		{
			if (null == players || 0 == players.Count)
				return 0;

			float sum = 0;
			for (int i = 0; i < players.Count; ++i)
				sum += players[i].overall;
			return RoundToInt(sum / players.Count);
		}

		/// <summary>
		/// The players' average of one stat, rounded; 0 for no players.
		/// </summary>
		public static int GetAVGOverall(List<PlayerBase> players, PlayerStat stat)
		{
			if (null == players || 0 == players.Count)
				return 0;

			float sum = 0;
			for (int i = 0; i < players.Count; ++i)
				sum += players[i].GetStat(stat);
			return RoundToInt(sum / players.Count);
		}

		/// <summary>
		/// Orders players by position (pitchers first, then catcher, infield, outfield, DH), then by
		/// lineup slot.
		/// </summary>
		public static int CompareByPosition(PlayerBase a, PlayerBase b)
		{
			int ret = ((int)a.position).CompareTo((int)b.position);
			return (0 != ret) ? ret : a.slotIndex.CompareTo(b.slotIndex);
		}

		/// <summary>
		/// The pitch's English short name from the pitch table, e.g. "FB".
		/// </summary>
		public static string GetPitchTypeEngString(int pitchID)
		{
			PlayerDefinePitchData data = PlayerDefinePitchTBL.GetData(pitchID);
			return (null != data) ? data.engName : string.Empty;
		}
		#endregion

		#region Item
		public static ItemData GetItemData(int itemTID)
		{
			return ItemTBL.GetData(itemTID);
		}
		#endregion
	}
}
