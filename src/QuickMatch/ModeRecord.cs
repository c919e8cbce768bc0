using System.Collections.Generic;

namespace QuickMatch
{
	/// <summary>
	/// The user's record in one quick match mode: wins, losses, draws and the latest matches.
	/// </summary>
	public class Record
	{
		public int win;
		public int lose;
		public int draw;
		public List<RecordData> lstHistory = new List<RecordData>();

		public int gameCount { get { return win + lose + draw; } }
	}
}
