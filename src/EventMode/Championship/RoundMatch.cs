/*
 * Holds one championship round match: its round, the top and bottom seed numbers, and its match
 * and play states.
 */
namespace EventMode.Championship
{
	/// <summary>
	/// 라운드 매치
	/// </summary>
	public class RoundMatch
	{
		public int roundNo				{ get; set; }
		public int topSeedNo			{ get; set; }
		public int botSeedNo			{ get; set; }
		public MatchState matchState	{ get; set; }
		public PlayState playState		{ get; set; }
	}
}
