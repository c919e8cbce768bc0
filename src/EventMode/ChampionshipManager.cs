using EventMode.Championship;

namespace EventMode
{
	/// <summary>
	/// 이벤트 모드 챔피언십 매니저
	/// </summary>
	public class ChampionshipManager
	{
		public RoomInfo roomInfo		{ get; private set; }
		public Championship.User userInfo	{ get; set; }
		public UserList memberList		{ get; private set; }
		public UserList viewerList		{ get; private set; }
		public Schedule schedule		{ get; private set; }
		public int curRoundNo			{ get; set; }

		public ChampionshipManager()
		{
			roomInfo	= new RoomInfo();
			memberList	= new UserList();
			viewerList	= new UserList();
			schedule	= new Schedule();
		}

		/// <summary>
		/// The player takes part once the room holds their own entry.
		/// </summary>
		public bool isJoinRoom			{ get { return null != userInfo; } }
		public int curMemberCount		{ get { return memberList.Count; } }
		public int curRoundOf			{ get { return Utility.GetRoundof(curRoundNo, roomInfo.totalRound); } }
	}
}
