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

		/// <summary>
		/// Batter columns sit between B_MinRange and B_MaxRange.
		/// </summary>
		public static bool IsBatterRecord(PlayerRecord record)
		{
			return PlayerRecord.B_MinRange < record && record < PlayerRecord.B_MaxRange;
		}
	}
}
