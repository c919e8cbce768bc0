namespace EventMode.Championship
{
	/// <summary>
	/// 챔피언십 방 정보
	/// </summary>
	public class RoomInfo
	{
		public int roomID				{ get; set; }
		public ChampMode champType		{ get; set; }
		public ChampState champState	{ get; set; }
		public global::Championship.RoomSetInfo roomSetInfo { get; set; }
		public int minMemberCount		{ get; set; }
		public int maxMemberCount		{ get; set; }
		public int totalRound			{ get; set; }
		public int joinFee				{ get; set; }
		public MoneyType joinFeeType	{ get; set; }

		public RoomInfo()
		{
			roomSetInfo = new global::Championship.RoomSetInfo();
		}

		/// <summary>
		/// Matches run from the league through the tournament.
		/// </summary>
		public bool isPlaying			{ get { return ChampState.League == champState || ChampState.Tournament == champState; } }
	}
}
