/*
 * Holds the player currently selected in team management, and turns slot indices, positions, team
 * skill attributes and lineup definitions into display strings. selectUID and isSelPlayer are
 * derived from selPlayer, which ClearSelPlayer is the only member here to set, because the setter
 * is private. IsChangeOtherScene reports whether a player is still selected.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;

namespace TeamManage.App
{
	internal static class Utility
	{
		public static PlayerBase selPlayer { get; private set; }

		/// <summary>
		/// Gives 0 when no player is selected.
		/// </summary>
		public static int selectUID => selPlayer == null ? 0 : selPlayer.cardUID;
		public static bool isSelPlayer => selPlayer == null ? false : true;

		public static void ClearSelPlayer()
        {
			selPlayer = null;
        }
		public static bool IsChangeOtherScene()
		{
			return isSelPlayer;
		}

		// 라인업 아이템 선발투수이름
		public static string GetLineupItemPitcherName(int slotIndex)
        {
            // Slots 0 to 4 share one label, and any index outside 0 to 10 yields "--".
            switch (slotIndex)
            {
				case 0:
				case 1:
				case 2:
				case 3:
				case 4: return "선발";
				case 5: return "필승조";
				case 6: return "승리조";
				case 7: return "추격조";
				case 8: return "패전조";
				case 9: return "셋업";
				case 10: return "마무리";
            }
				
			return "--";
        }

		// 라인업 아이템 타자 포지션 이름
		public static string GetLineupItemBatterName(PlayerPosition batterPos)
        {
            switch (batterPos)
            {
				case PlayerPosition.DH: return "DH";
				case PlayerPosition.C:	return "C";
				case PlayerPosition.FB:	return "1B";
				case PlayerPosition.SB:	return "2B";
				case PlayerPosition.TB: return "3B";
				case PlayerPosition.SS: return "SS";
				case PlayerPosition.LF:	return "LF";
				case PlayerPosition.CF:	return "CF";
				case PlayerPosition.RF: return "RF";
            }

			// Positions without a case here, such as Max, fall back to a string looked up by ID.
			return Manage.Utility.GetString(900061);
        }

		// 라인업 아이템 타자 포지션 이름
		public static string GetLineupItemBatterPositionName(PlayerPosition batterpos)
        {
			// Max uses the plain position-name lookup, while every other position uses the English
			// one.
			if( batterpos == PlayerPosition.Max )
				return Manage.Utility.GetPositionName(batterpos);

			return Manage.Utility.GetPositionNameENG(batterpos);
		}

		// 팀스킬 이름
		public static string GetTeamSkillName(MyClub.TeamSkillInfo info)
        {
            // Attribute codes 1 to 10 map to fixed labels, and any other code gives an empty
            // string.
            switch (info.skillInfo.attribute)
            {
				case 1: return "송구";
                case 2: return "수비";
                case 3: return "주루";
                case 4: return "선구";
                case 5: return "컨텍";
                case 6: return "파워";
                case 7: return "체력";
                case 8: return "정신";
                case 9: return "제구";
                case 10: return "구위";
            }

            return string.Empty;
        }

        public static string GetAdjustLineupName(int TID)
        {
            // Stays empty when the TID has no lineup definition.
            string returnString = string.Empty;

            var data = MyClubLineupDefineTBL.GetData(TID);

			if (data != null)
			{
				// Entries are joined with no separator: a pitcher at 3 followed by a batter at 5
				// gives 투수:3타자:5.
				for (int i = 0; i < data.lineup.Count; i++)
				{
					if (data.lineup[i].isPitcher)
						returnString += "투수:" + data.lineup[i].lineupIdx;
					else
						returnString += "타자:" + data.lineup[i].lineupIdx;
				}
			}

			return returnString;
        }
	}
}
