using System;
using UnitEnum;

namespace Manage.Record
{
	/// <summary>
	/// Names and values of the record columns (UnitEnum.PlayerRecord) the record tables show.
	/// </summary>
	public static class Utility
	{
		/// <summary>
		/// The column's short name, its enum name without the batter/pitcher prefix: B_AVG gives
		/// "AVG", P_ERA gives "ERA".
		/// </summary>
		public static string GetRecordName(PlayerRecord record)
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
		/// OBP, SLG, OPS, ERA, WHIP); a real-life record reads its own columns (realColumns).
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
				}

				PitcherRecord.Type type;
				return Enum.TryParse(GetRecordName(column), out type) ? pitcher.GetRecord(type) : 0f;
			}

			RealRecord real = record as RealRecord;
			if (null != real && null != real.baseRecord)
			{
				int index = Array.IndexOf(realColumns, column);
				// A pitcher's games stand in the same column as a batter's.
				if (PlayerRecord.P_Game == column)
					index = 0;
				return (0 <= index && index < real.baseRecord.Length) ? real.baseRecord[index] : 0f;
			}

			return 0f;
		}

		/// <summary>
		/// The value as the record tables write it: rates ".345" (AVG, OBP, SLG, OPS) or "3.21"
		/// (ERA, WHIP), innings "12.1", counts as whole numbers.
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
					return value.ToString("0.000").TrimStart('0');
				case PlayerRecord.P_ERA:
				case PlayerRecord.P_WHIP:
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
