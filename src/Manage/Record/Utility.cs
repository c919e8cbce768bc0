using System;
using System.Collections.Generic;
using UnitEnum;

namespace Manage.Record
{
	/// <summary>
	/// Names and values of the record columns (UnitEnum.PlayerRecord) the record tables show.
	/// </summary>
	public static class Utility
	{
		// The names a score sheet gives the columns whose enum name is not one.
		static readonly Dictionary<PlayerRecord, string> shortNames = new Dictionary<PlayerRecord, string>
		{
			{ PlayerRecord.B_Game, "G" }, { PlayerRecord.B_Bat, "PA" }, { PlayerRecord.B_SacrificeHit, "SH" },
			{ PlayerRecord.B_Hit1, "1B" }, { PlayerRecord.B_Hit2, "2B" }, { PlayerRecord.B_Hit3, "3B" },
			{ PlayerRecord.B_Homerun, "HR" }, { PlayerRecord.B_HIT, "H" }, { PlayerRecord.B_Runs, "R" },
			{ PlayerRecord.B_StrikeOut, "SO" }, { PlayerRecord.B_Balls, "BB" }, { PlayerRecord.B_BallD, "HBP" },
			{ PlayerRecord.B_StealTry, "SBA" }, { PlayerRecord.B_StealSuccess, "SB" }, { PlayerRecord.B_Error, "E" },
			{ PlayerRecord.P_Game, "G" }, { PlayerRecord.P_Win, "W" }, { PlayerRecord.P_Lose, "L" },
			{ PlayerRecord.P_Save, "SV" }, { PlayerRecord.P_Hold, "HLD" }, { PlayerRecord.P_WIN_LOSE, "W-L" },
			{ PlayerRecord.P_SAVE_HOLD, "SV+HLD" }, { PlayerRecord.P_WinRate, "W%" }, { PlayerRecord.P_Inning, "IP" },
			{ PlayerRecord.P_OpponentBat, "BF" }, { PlayerRecord.P_PHit, "H" }, { PlayerRecord.P_PHomerun, "HR" },
			{ PlayerRecord.P_PRuns, "ER" }, { PlayerRecord.P_PStrikeOut, "K" }, { PlayerRecord.P_Balls, "BB" },
			{ PlayerRecord.P_BallD, "HBP" }, { PlayerRecord.P_BSD, "BB+HBP" }, { PlayerRecord.P_SacrificeHit, "SH" },
			{ PlayerRecord.P_Error, "E" }, { PlayerRecord.P_Kp9, "K/9" },
			{ PlayerRecord.P_BBp9, "BB/9" }, { PlayerRecord.P_BBpK, "BB/K" },
		};

		/// <summary>
		/// The column's short name as a score sheet writes it: B_AVG gives "AVG", B_Homerun "HR",
		/// P_PStrikeOut "K".
		/// </summary>
		public static string GetRecordName(PlayerRecord record)
		{
			string name;
			return shortNames.TryGetValue(record, out name) ? name : TypeName(record);
		}

		// The enum name without the batter/pitcher prefix: P_ERA gives "ERA".
		static string TypeName(PlayerRecord record)
		{
			string name = record.ToString();
			return (name.StartsWith("B_") || name.StartsWith("P_")) ? name.Substring(2) : name;
		}

		// The columns of a real-life record (PlayerBaseRecordTBL), as the Today screens read them:
		// AVG at 1, ERA at 10, wins at 12, losses at 13.
		static readonly PlayerRecord[] realColumns =
		{
			PlayerRecord.B_Game, PlayerRecord.B_AVG, PlayerRecord.B_AB, PlayerRecord.B_HIT, PlayerRecord.B_Homerun,
			PlayerRecord.B_RBI, PlayerRecord.B_Runs, PlayerRecord.B_SB, PlayerRecord.B_OBP, PlayerRecord.B_SLG,
			PlayerRecord.P_ERA, PlayerRecord.P_Inning, PlayerRecord.P_Win, PlayerRecord.P_Lose, PlayerRecord.P_Save,
			PlayerRecord.P_PStrikeOut, PlayerRecord.P_WHIP,
		};

		/// <summary>
		/// The column's value in the record: a batter's or pitcher's count, or its rate (AVG,
		/// OBP, SLG, OPS, ERA, WHIP, W%, K/9, BB/9, BB/K); a real-life record reads its own columns
		/// (realColumns), OPS their OBP and SLG.
		/// </summary>
		public static float GetRecordValue(PlayerRecord column, IRecord record)
		{
			BatterRecord batter = record as BatterRecord;
			if (null != batter)
			{
				switch (column)
				{
					case PlayerRecord.B_AVG: return batter.AVG;
					case PlayerRecord.B_OBP: return batter.OBP;
					case PlayerRecord.B_SLG: return batter.SLG;
					case PlayerRecord.B_OPS: return batter.OPS;
					case PlayerRecord.B_HIT: return batter.HIT;
					case PlayerRecord.B_AB: return batter.AB;
					case PlayerRecord.B_SB: return batter.GetRecord(PlayerRecord.B_StealSuccess);
				}
				return batter.GetRecord(column);
			}

			PitcherRecord pitcher = record as PitcherRecord;
			if (null != pitcher)
			{
				switch (column)
				{
					case PlayerRecord.P_ERA: return pitcher.ERA;
					case PlayerRecord.P_WHIP: return pitcher.WHIP;
					case PlayerRecord.P_Inning: return pitcher.GetRecord(PitcherRecord.Type.Outs) / 3f;
					case PlayerRecord.P_Balls: return pitcher.GetRecord(PitcherRecord.Type.PBalls);
					case PlayerRecord.P_BallD: return pitcher.GetRecord(PitcherRecord.Type.PBallD);
					case PlayerRecord.P_BSD: return pitcher.GetRecord(PitcherRecord.Type.PBalls) + pitcher.GetRecord(PitcherRecord.Type.PBallD);
					case PlayerRecord.P_WinRate: return Rate(pitcher.GetRecord(PitcherRecord.Type.Win), pitcher.GetRecord(PitcherRecord.Type.Win) + pitcher.GetRecord(PitcherRecord.Type.Lose));
					case PlayerRecord.P_Kp9: return Rate(pitcher.GetRecord(PitcherRecord.Type.PStrikeOut) * 27, pitcher.GetRecord(PitcherRecord.Type.Outs));
					case PlayerRecord.P_BBp9: return Rate(pitcher.GetRecord(PitcherRecord.Type.PBalls) * 27, pitcher.GetRecord(PitcherRecord.Type.Outs));
					case PlayerRecord.P_BBpK: return Rate(pitcher.GetRecord(PitcherRecord.Type.PBalls), pitcher.GetRecord(PitcherRecord.Type.PStrikeOut));
				}

				PitcherRecord.Type type;
				return Enum.TryParse(TypeName(column), out type) ? pitcher.GetRecord(type) : 0f;
			}

			RealRecord real = record as RealRecord;
			if (null != real && null != real.baseRecord)
			{
				if (PlayerRecord.B_OPS == column)
					return GetRecordValue(PlayerRecord.B_OBP, record) + GetRecordValue(PlayerRecord.B_SLG, record);
				int index = Array.IndexOf(realColumns, column);
				// A pitcher's games stand in the same column as a batter's, stolen bases in B_SB.
				if (PlayerRecord.P_Game == column)
					index = 0;
				else if (PlayerRecord.B_StealSuccess == column)
					index = Array.IndexOf(realColumns, PlayerRecord.B_SB);
				return (0 <= index && index < real.baseRecord.Length) ? real.baseRecord[index] : 0f;
			}

			return 0f;
		}

		// A count per another (outs for a per-nine rate, 27 to nine innings), 0 when there is none.
		static float Rate(int count, int per)
		{
			return 0 < per ? (float)count / per : 0f;
		}

		/// <summary>
		/// The value as the record tables write it: rates ".345" (AVG, OBP, SLG, OPS, W%) or "3.21"
		/// (ERA, WHIP, K/9, BB/9, BB/K), innings "12.1", counts as whole numbers.
		/// </summary>
		public static string GetRecordValueString(PlayerRecord column, IRecord record)
		{
			float value = GetRecordValue(column, record);
			switch (column)
			{
				case PlayerRecord.B_AVG:
				case PlayerRecord.B_OBP:
				case PlayerRecord.B_SLG:
				case PlayerRecord.B_OPS:
				case PlayerRecord.P_WinRate:
					return value.ToString("0.000").TrimStart('0');
				case PlayerRecord.P_ERA:
				case PlayerRecord.P_WHIP:
				case PlayerRecord.P_Kp9:
				case PlayerRecord.P_BBp9:
				case PlayerRecord.P_BBpK:
					return value.ToString("0.00");
				case PlayerRecord.P_Inning:
					int outs = (int)Math.Round(value * 3f);
					return string.Format("{0}.{1}", outs / 3, outs % 3);
			}
			return ((int)value).ToString();
		}

		/// <summary>
		/// Batter columns sit between B_MinRange and B_MaxRange.
		/// </summary>
		public static bool IsBatterRecord(PlayerRecord record)
		{
			return PlayerRecord.B_MinRange < record && record < PlayerRecord.B_MaxRange;
		}
	}
}
